/*
 * Full customer record: name and description, postal and contact details, homepage and a logo.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices
{
    [Serializable]
    public class CustomerDetailsDTO
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Homepage { get; set; }
        /// <summary>
        /// The logo is raw bytes with no image format recorded.
        /// </summary>
        public byte[] CustomerLogo { get; set; }
    }
}
