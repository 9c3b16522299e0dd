/*
 * Holds records for project documents, environment defaults and calculation project settings.
 * CalcProjectSettingsDTO refers to its calculation mode and preset by id strings. It also carries
 * its own operating ranges and global variable values.
 */
using System;
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcProjectDocumentOverviewDTO
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public bool IsSystemDocument { get; set; }
    }

    [Serializable]
    public class CalcProjectDocumentDTO
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public DALRITRO.Documents.Domain.Document Document { get; set; }
    }

    public class DefaultEnvironmentSettingsDTO
    {
        public string Id { get; set; }
        public string DefaultCalculationModeId { get; set; }
        public string DefaultCalculationPresetId { get; set; }
    }

    [Serializable]
    public class CalcProjectSettingsDTO
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string ProjectOwner { get; set; }
        public string EnvironmentId { get; set; }

        public string CalculationModeId { get; set; }
        public string CalculationPresetId { get; set; }
        /// <summary>
        /// Both start as fresh instances for each object, so a new settings record never has null
        /// ranges or values.
        /// </summary>
        public OperatingRangesDTO OperatingRanges { get; set; } = new OperatingRangesDTO();
        public IList<GlobalVariableValueDTO> GlobalVariableValues { get; set; } = new List<GlobalVariableValueDTO>();
    }
}
