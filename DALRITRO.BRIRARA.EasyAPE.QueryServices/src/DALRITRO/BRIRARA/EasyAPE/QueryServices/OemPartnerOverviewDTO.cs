/*
 * Id, name and description of an OEM partner, without operating ranges.
 */
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices
{
    public class OemPartnerOverviewDTO
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
