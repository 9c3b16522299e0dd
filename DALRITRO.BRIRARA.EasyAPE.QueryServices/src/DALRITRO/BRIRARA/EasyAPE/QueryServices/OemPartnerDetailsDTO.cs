/*
 * OEM partner record with id, name and description, plus the operating ranges that
 * OemPartnerOverviewDTO leaves out.
 */
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices
{
    public class OemPartnerDetailsDTO
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public OperatingRangesDTO OperatingRanges { get; set; }
    }
}
