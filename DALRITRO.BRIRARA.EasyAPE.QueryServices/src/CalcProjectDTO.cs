/*
 * Carries a whole calculation project: its products, global variable values, calculation mode and
 * preset, customer, operating ranges, production dates and a quantity. Lists start empty and the
 * reference members stay null until set.
 */
using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcProjectDTO
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public IList<GlobalVariableValueDTO> GlobalVariableValues { get; set; } = new List<GlobalVariableValueDTO>();

        public IList<CalcProductDTO> Products { get; set; } = new List<CalcProductDTO>();

        public string CalculationModeId { get; set; }

        public CalculationPresetDTO CalculationPreset { get; set; }

        public CustomerDetailsDTO Customer { get; set; }

        public OperatingRangesDTO OperatingRanges { get; set; }

        public string Module { get; set; }

        /// <summary>
        /// An unset date keeps default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public DateTime EngineeringSample { get; set; }

        public DateTime QualifiedSample { get; set; }

        public DateTime StartOfProduction { get; set; }

        public DateTime EndOfProduction { get; set; }

        public int Quantity { get; set; }
    }
}
