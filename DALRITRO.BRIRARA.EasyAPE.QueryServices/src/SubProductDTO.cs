/*
 * Names a sub-product by product Id and name and lists its channel numbers, which start empty.
 */
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class SubProductDTO
    {
        public SubProductDTO(string productId, string productName)
        {
            this.ProductId = productId;
            this.ProductName = productName;
        }

        public string ProductId { get; set; }

        public string ProductName { get; set; }

        public IList<int> Channels { get; set; } = new List<int>();
    }
}
