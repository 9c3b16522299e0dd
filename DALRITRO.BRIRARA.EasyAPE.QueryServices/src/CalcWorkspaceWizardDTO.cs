/*
 * Gathers what a workspace wizard collects: name, global variable values, platform, operating
 * ranges, OEM partner details and the calculation mode and preset Ids.
 */
using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcWorkspaceWizardDTO
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public IList<GlobalVariableValueDTO> GlobalVariableValues { get; set; } = new List<GlobalVariableValueDTO>();

        public string Platform { get; set; }

        public OperatingRangesDTO OperatingRanges { get; set; }

        public OemPartnerDetailsDTO OemPartner { get; set; }

        /// <summary>
        /// These two members are virtual, so derived classes can override them.
        /// </summary>
        public virtual string CalculationModeId { get; set; }

        public virtual string CalculationPresetId { get; set; }
    }
}
