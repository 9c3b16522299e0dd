/*
 * Collects the Zth pictures of one product, named by Id and name, as blobs in a list that starts
 * empty.
 */
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class ZthPictureDTO
    {
        public ZthPictureDTO(string productId, string productName)
        {
            this.ProductId = productId;
            this.ProductName = productName;
        }
        
        public string ProductId { get; set; }

        public string ProductName { get; set; }

        public IList<BlobDTO> Pictures { get; set; } = new List<BlobDTO>();
    }
}
