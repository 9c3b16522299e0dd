/*
 * Shorter customer record than CustomerDetailsDTO, without zip code, fax, email and homepage, and
 * not marked Serializable.
 */
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices
{
    public class CustomerListDTO
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Phone { get; set; }
        public byte[] CustomerLogo { get; set; }
    }
}
