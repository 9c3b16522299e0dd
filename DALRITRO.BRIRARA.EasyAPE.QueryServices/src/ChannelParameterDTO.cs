/*
 * Per-channel parameter set that records which topologies the channel supports. When a parametric
 * parameter is missing, it builds a CalculationException naming the product, the channel number
 * and the parameter.
 */
using System;
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Exceptions;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class ChannelParameterDTO : AbstractParameterDTO
    {
        public ISet<Topology> SupportedTopologies { get; set; } = new HashSet<Topology>();

        private readonly string productName;
        private readonly int channelNumber;

        public ChannelParameterDTO(string productName, int channelNumber)
        {
            this.productName = productName;
            this.channelNumber = channelNumber;
        }

        /// <summary>
        /// For example, product "P1", channel 2 and parameter "R" give the entries productName
        /// "P1", channelNumber "2" and parameterName "R".
        /// </summary>
        protected override CalculationException ExceptionForMissingParametricParameter(string parameterName)
        {
            return new CalculationException(CalculationException.ExceptionType.ChannelHasNoParameter,new Dictionary<string, string>(){{"productName",productName},{"channelNumber",channelNumber.ToString()},{"parameterName",parameterName }});
        }
    }

}
