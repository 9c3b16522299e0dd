/*
 * Holds the editable settings of a workspace: name, global variable values, environment Id,
 * operating ranges and the calculation mode and preset Ids, with no partner or user data.
 */
using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcWorkspaceSettingsDTO
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public IList<GlobalVariableValueDTO> GlobalVariableValues { get; set; } = new List<GlobalVariableValueDTO>();

        public string EnvironmentId { get; set; }

        public OperatingRangesDTO OperatingRanges { get; set; }

        public string CalculationModeId { get; set; }

        public string CalculationPresetId { get; set; }

    }
}
