/*
 * Holds one product's calculation input along with the errors found for it. The input covers load
 * list assignments, sub-products, parameter values for the product and for each channel, global
 * variable values and channel wiring data. Either AddError overload adds an entry to Errors, and
 * HasErrors and ErrorMessages read that same list, so a caller can record failures while building
 * the product and read them back later. Collections start empty and ProductParameter starts from a
 * default ProductInfo with 0, while Id, Name and ProductInfo stay null until set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcProductDTO
    {
        [Serializable]
        public class Error
        {
            public Error()
            {
            }

            public Error(string errorText)
            {
                this.Message = errorText;
            }

            /// <summary>
            /// The exception must not be null, since its Message is read at once.
            /// </summary>
            public Error(Exception exception)
            {
                this.Message = exception.Message;
                this.Exception = exception;
            }

            /// <summary>
            /// XmlSerializer skips this property, so after an XML round trip only Message is kept
            /// and HasException is false.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public Exception Exception { get; set; }

            public bool HasException
            {
                get { return this.Exception != null; }
            }

            public string Message { get; set; }
        }

        public bool HasErrors
        {
            get { return this.Errors.Count > 0; }
        }

        public void AddError(Exception exception)
        {
            var error = new Error(exception);
            this.Errors.Add(error);
        }

        public void AddError(string errorText)
        {
            var error = new Error(errorText);
            this.Errors.Add(error);
        }

        /// <summary>
        /// A lazy projection over Errors, so each enumeration reflects the errors present at that
        /// moment.
        /// </summary>
        public IEnumerable<string> ErrorMessages
        {
            get { return this.Errors.Select(x => x.Message); }
        }

        public List<AssignedLoadListItemDTO> AssignedLoadlistItems { get; set; } = new List<AssignedLoadListItemDTO>();

        public List<CalcSubProductInfoDTO> AssignedSubProducts { get; set; } = new List<CalcSubProductInfoDTO>();

        public ProductParameterDTO ProductParameter { get; set; } = new ProductParameterDTO(new ProductInfo(), 0);

        public List<ChannelDefinitionDTO> ChannelWiringChannelDefinitions { get; set; } = new List<ChannelDefinitionDTO>();

        public List<Error> Errors { get; set; } = new List<Error>();

        public string Id { get; set; }

        public List<GlobalVariableValueDTO> GlobalVariableValues { get; set; } = new List<GlobalVariableValueDTO>();

        public string Name { get; set; }

        public List<CalcParameterValueDTO> ProductParameters { get; set; } = new List<CalcParameterValueDTO>();

        public Dictionary<int, List<CalcParameterValueDTO>> ChannelParameters { get; set; } = new Dictionary<int, List<CalcParameterValueDTO>>();

        public int ChannelWiringParallelProducts { get; set; }

        public ProductInfo ProductInfo { get; set; }
    }
}
