/*
 * Ties a sub-product number of a product to the channel numbers it covers.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class SubProductHelperDTO
    {
        public SubProductHelperDTO(string productId, int subProductNumber)
        {
            this.ProductId = productId;
            this.SubProductNumber = subProductNumber;
        }

        public string ProductId { get; set; }

        public int SubProductNumber { get; set; }

        public IList<int> Channels { get; set; } = new List<int>();

        /// <summary>
        /// A plain membership test: with Channels [1, 2], channel 3 gives false, and an empty list
        /// always gives false.
        /// </summary>
        public bool ContainsChannel(int channelNumber)
        {
            return this.Channels.Contains(channelNumber);
        }

    }
}
