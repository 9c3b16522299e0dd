/*
 * Groups the block diagram channels of one calculation product, which is named by a string.
 */
using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcProductBlockDiagramDTO
    {
        /// <summary>
        /// Starts as an empty list, but the public constructor replaces it with whatever list the
        /// caller passes.
        /// </summary>
        public List<BlockDiagramChannelDTO> Channels { get; set; } = new List<BlockDiagramChannelDTO>();

        /// <summary>
        /// Private, so outside code must supply the product and the channels.
        /// </summary>
        private CalcProductBlockDiagramDTO()
        {
        }

        public CalcProductBlockDiagramDTO(string calcProduct, List<BlockDiagramChannelDTO> channels)
        {
            CalcProduct = calcProduct;
            Channels = channels;
        }

        public string CalcProduct { get; set; }
    }
}
