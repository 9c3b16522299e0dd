/*
 * Describes how to read a load list file into a project. It names the file, the culture used to
 * parse its text, the lines that hold the header and the data, and the column that supplies each
 * load field. A quantity that has a unit gets a value column and a unit column. Load, PwmVoltage,
 * PwmFrequency and Inductance also name a default unit, while DefinedAt has none.
 */
using System;
using System.Globalization;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class LoadlistImportSpecDTO
    {
        public string Id { get; set; }

        public string ProjectId { get; set; }

        public string FilePath { get; set; }

        /// <summary>
        /// The culture parses numbers, since decimal and group separators differ between cultures,
        /// for example "1,5" against "1.5".
        /// </summary>
        public CultureInfo ImportCulture { get; set; }

        /// <summary>
        /// The three line numbers are plain ints with no range check here, and any that are not set
        /// stay 0.
        /// </summary>
        public int FirstDataLine { get; set; }

        public int LastDataLine { get; set; }

        public int HeaderLine { get; set; }

        public string LoadNameColumn { get; set; }

        public string LoadTypeColumn { get; set; }
     
        public string LoadValueColumn { get; set; }

        public string LoadUnitColumn { get; set; }

        public string LoadDefaultUnit { get; set; }

        public string DefinedAtValueColumn { get; set; }

        public string DefinedAtUnitColumn { get; set; }

        public string RemarksColumn { get; set; }

        public string ProjectVersionColumn { get; set; }

        public string PwmVoltageDefaultUnit { get; set; }

        public string PwmVoltageUnitColumn { get; set; }

        public string PwmVoltageValueColumn { get; set; }

        public string PwmFrequencyDefaultUnit { get; set; }

        public string PwmFrequencyUnitColumn { get; set; }

        public string PwmFrequencyValueColumn { get; set; }

        public string InductanceDefaultUnit { get; set; }

        public string InductanceUnitColumn { get; set; }

        public string InductanceValueColumn { get; set; }

        public string UsageColumn { get; set; }

        public string FuseSupplyColumn { get; set; }

        public string ProductGroupColumn { get; set; }

        public string TopologyColumn { get; set; }

        public string FunctionColumn { get; set; }

        public string AliasColumn { get; set; }

        public string ProtectionColumn { get; set; }

        public string DiagnosisColumn { get; set; }

        public string OpenloadColumn { get; set; }

        public string OverloadColumn { get; set; }

        public string ShortCircuitColumn { get; set; }

        public string LoadPatternColumn { get; set; }

        public string ItCurveColumn { get; set; }
    }
}
