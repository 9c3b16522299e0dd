using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcSubProductInfoDTO
    {
        public CalcSubProductInfoDTO() { }

        /// <summary>
        ///     Create a new Sub Product Info DTO: SubProductChannel is connected to calcProductChannel
        /// </summary>
        /// <param name="subProductId"></param>
        /// <param name="subProductChannel"></param>
        public CalcSubProductInfoDTO(string subProductId, int subProductChannel, int productChannel)
        {
            SubProductChannel = subProductChannel;
            ProductChannel = productChannel;
            SubProductId = subProductId;
        }

        public string SubProductId { get; set; }
        public int SubProductChannel { get; set; }

        /// <summary>
        ///     SubProduct is connected to the following product channel
        /// </summary>
        public int ProductChannel { get; set; }

        /// <summary>
        /// Marks the link as deleted without removing the object.
        /// </summary>
        public bool IsDeleted { get; set; }
    }
}
