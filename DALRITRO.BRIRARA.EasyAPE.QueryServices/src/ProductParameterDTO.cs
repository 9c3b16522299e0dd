/*
 * Holds one product's data organised by channel number: the constructor creates channels 1 to
 * numberOfChannels in two parallel dictionaries, one of per-channel parameters and one of channel
 * types. The Add, Set and Get methods reach a channel through key checks that throw
 * CalculationException with ChannelNumberDoesNotExist and the number. Feature names are kept in a
 * list, and the package value has a built-in default. The parameterless constructor leaves both
 * dictionaries empty, so every channel lookup on such an instance fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Exceptions;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class ProductParameterDTO : AbstractParameterDTO
    {
        private readonly List<string> productFeatures = new List<string>();
        /// <summary>
        /// Default package that GetProductPackage returns until SetProductPackage replaces it.
        /// </summary>
        private ProductPackageDTO _productPackage = new ProductPackageDTO("empty", 0, 0, 0, 0, 0);
        private readonly Dictionary<int, ChannelTypeParameterDTO> channelTypeParameters = new Dictionary<int, ChannelTypeParameterDTO>();
        private readonly Dictionary<int, ChannelParameterDTO> channelParameters = new Dictionary<int, ChannelParameterDTO>();

        public ProductParameterDTO() { }

        public ProductParameterDTO(ProductInfo productInfo, int numberOfChannels)
        {
            ProductInfo = productInfo;
            NumberOfChannels = numberOfChannels;
            // Keys start at 1, so numberOfChannels 3 gives channels 1, 2 and 3. Zero or a negative
            // count creates no channels at all.
            for (int i = 1; i <= numberOfChannels; ++i)
            {
                channelParameters[i] = new ChannelParameterDTO(productInfo.Name, i);
                // Placeholder type for each channel until SetChannelTypeParameter overwrites it.
                channelTypeParameters[i] = new ChannelTypeParameterDTO.Empty();
            }
        }

        public string Name { get { return ProductInfo.Name; } }

        public string ProductId { get { return ProductInfo.Id; } }

        public ProductInfo ProductInfo { get; set; }

        public int NumberOfChannels { get; set; }

        /// <summary>
        /// Goes through GetChannelParameter, so an unknown channel throws before anything is added.
        /// </summary>
        internal void AddChannelParametricParameter(int channelNumber, string parameterName, ParametricParameterDTO min, ParametricParameterDTO typ, ParametricParameterDTO max)
        {
            GetChannelParameter(channelNumber).AddParametricParameter(parameterName, min, typ, max);
        }

        internal void AddChannelTextualParameter(int channelNumber, string parameterName, string content)
        {
            GetChannelParameter(channelNumber).AddTextualParameter(parameterName, content);
        }

        /// <summary>
        /// Both names are stored, so HasProductFeature matches either one. ("A", "B") adds two
        /// entries, while ("A", "A"), ("A", "") and ("A", null) add only "A". Repeated calls can
        /// add duplicates.
        /// </summary>
        public void AddProductFeature(string featureName, string featureShortName)
        {
            productFeatures.Add(featureName);
            if (!string.IsNullOrEmpty(featureShortName) && featureShortName != featureName)
            {
                productFeatures.Add(featureShortName);
            }
        }

        /// <summary>
        /// Replaces only channels that already exist, so the channel count cannot grow after
        /// construction; an unknown number throws ChannelNumberDoesNotExist.
        /// </summary>
        public void SetChannelTypeParameter(int channelNumber, ChannelTypeParameterDTO channelTypeParameter)
        {
            if (!channelTypeParameters.ContainsKey(channelNumber))
            {
                throw new CalculationException(CalculationException.ExceptionType.ChannelNumberDoesNotExist,
                    new Dictionary<string, string> { { "number", channelNumber.ToString() } });
            }
            channelTypeParameters[channelNumber] = channelTypeParameter;
        }


        public void SetSupportedTopologies(int channelNumber, ISet<Topology> supportedTopologies)
        {
            GetChannelParameter(channelNumber).SupportedTopologies = supportedTopologies;
        }

        private ChannelTypeParameterDTO Channel(int channelNumber)
        {
            if (!channelTypeParameters.ContainsKey(channelNumber))
            {
                throw new CalculationException(CalculationException.ExceptionType.ChannelNumberDoesNotExist,
                    new Dictionary<string, string> {{"number", channelNumber.ToString()}});
            }
            return channelTypeParameters[channelNumber];
        }

        public string ChannelTypeName(int channelNumber)
        {
            return Channel(channelNumber).Name;
        }


        public List<ChannelTypeParameterDTO> GetChannelTypeParameters()
        {
            // Sorting by key returns the types in channel order 1..N, whatever order the
            // dictionary enumerates in.
            return channelTypeParameters.OrderBy(x => x.Key)
                                        .Select(x => x.Value)
                                        .ToList();
        }

        public ChannelTypeParameterDTO GetChannelTypeParameter(int channelNumber)
        {
            // Unlike Channel, an unknown number surfaces here as InvalidOperationException from
            // First, not as CalculationException.
            return channelTypeParameters.First(x => x.Key == channelNumber).Value;
        }

        public ChannelParameterDTO GetChannelParameter(int channelNumber)
        {
            if (!channelParameters.ContainsKey(channelNumber))
            {
                throw new CalculationException(CalculationException.ExceptionType.ChannelNumberDoesNotExist,
                    new Dictionary<string, string> { { "number", channelNumber.ToString() } });
            }
            return channelParameters[channelNumber];
        }

        public bool HasProductFeature(string featureName)
        {
            // Linear scan with case-sensitive string equality.
            if (productFeatures.Count(pf => pf == featureName) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Supplies the product-specific error, carrying the product's Name and the missing
        /// parameter name.
        /// </summary>
        protected override CalculationException ExceptionForMissingParametricParameter(string parameterName)
        {
            return new CalculationException(CalculationException.ExceptionType.ProductHasNoParameter,
                                            new Dictionary<string, string> { { "productName", Name }, { "parameterName", parameterName } });
        }

        public void SetProductPackage(ProductPackageDTO productPackagedDTO)
        {
            _productPackage = productPackagedDTO;
        }

        public ProductPackageDTO GetProductPackage()
        {
            // The fallback is built from ProductId and zeros. It applies only after
            // SetProductPackage(null), because the field otherwise starts with the default
            // package.
            if (_productPackage == null)
            {
                return new ProductPackageDTO(ProductId, 0, 0, 0, 0, 0);
            }
            else
            {
                return _productPackage;
            }
        }
    }
}
