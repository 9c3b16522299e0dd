/*
 * Carries a workspace with its global variable values, operating ranges, OEM partner details,
 * calculation mode and preset Ids, creator and owner.
 */
using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcWorkspaceDTO
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public IList<GlobalVariableValueDTO> GlobalVariableValues { get; set; } = new List<GlobalVariableValueDTO>();

        public OperatingRangesDTO OperatingRanges { get; set; }

        public OemPartnerDetailsDTO OemPartner { get; set; }

        /// <summary>
        /// These members are virtual, so a derived class can override how they are read and stored.
        /// </summary>
        public virtual string CalculationModeId { get; set; }

        public virtual string CalculationPresetId { get; set; }

        public virtual UserDTO Creator { get; set; }

        public virtual UserDTO Owner { get; set; }
    }
}
