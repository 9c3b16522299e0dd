/*
 * Pairs a product's identity with its channel count, built either from an id and name or from an
 * existing ProductInfo.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class ProductDataDTO
    {
        public ProductDataDTO(string id, string name, int channelCount)
        {
            this.ProductInfo = new ProductInfo(id, name);
            this.ChannelCount = channelCount;
        }

        public ProductDataDTO(ProductInfo productInfo, int channelCount)
        {
            this.ProductInfo = productInfo;
            this.ChannelCount = channelCount;
        }

        public ProductInfo ProductInfo { get; private set; }

        public int ChannelCount { get; private set; }

        public override string ToString()
        {
            return this.ProductInfo.Name;
        }

        /// <summary>
        /// Equality and hash use ProductInfo only, so two instances for the same product with
        /// channel counts 2 and 4 are equal. A null argument or another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ProductDataDTO)
            {
                return ((ProductDataDTO)obj).ProductInfo.Equals(this.ProductInfo);
            }

            return false;
        }

        public override int GetHashCode()
        {
            return this.ProductInfo.GetHashCode();
        }
    }
}
