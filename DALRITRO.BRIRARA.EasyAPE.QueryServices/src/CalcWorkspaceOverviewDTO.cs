/*
 * A short workspace entry for lists: name, Id, platform text and an OEM partner overview in place
 * of full details.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcWorkspaceOverviewDTO
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public string Platform { get; set; }

        public OemPartnerOverviewDTO OemPartner { get; set; }
    }
}
