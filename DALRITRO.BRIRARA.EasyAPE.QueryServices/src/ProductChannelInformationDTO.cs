/*
 * Identifies one channel of a product together with its sub-product type. SCPChannelDTO counts a
 * channel as a sub-product channel when it holds one of these.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class ProductChannelInformationDTO
    {
        public ProductChannelInformationDTO()
        {
        }

         public ProductChannelInformationDTO(ProductInfo productInfo, int channelNumber, SubProductType subProductType)
        {
            this.ProductInfo = productInfo;
            this.ChannelNumber = channelNumber;
            this.SubChannelType = subProductType;
         }

        public ProductInfo ProductInfo { get; set; }

        public int ChannelNumber { get; set; }

        /// <summary>
        /// This property is get-only, so only the three-argument constructor sets it, and the
        /// parameterless constructor leaves the enum default.
        /// </summary>
        public SubProductType SubChannelType { get; }

    }
}
