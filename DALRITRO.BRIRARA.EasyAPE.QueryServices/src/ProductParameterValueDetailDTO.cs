using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    /// <summary>
    /// Max, min and typical values each carry their own usage setting.
    /// </summary>
    [System.Serializable]
    public class ProductParameterValueDetailDTO
    {
        public string Id { get; set; }

        public ParameterLinkTypeEnum ParameterLinkType { get; set; }

        public string Condition { get; set; }

        public string Content { get; set; }

        public ParameterOverviewDTO Parameter { get; set; }

        /// <summary>
        /// indicates if the parameter is defined by the family (normally the case!)
        /// </summary>
        public bool IsDefinedByFamily { get; set; }

        /// <summary>
        /// Plain doubles that default to 0, so an unset value cannot be told apart from a real
        /// zero.
        /// </summary>
        public double MaxValue { get; set; }
        public double MinValue { get; set; }
        public double TypValue { get; set; }

        public ParameterValueUsage MaxValueUsage { get; set; }
        public ParameterValueUsage MinValueUsage { get; set; }
        public ParameterValueUsage TypValueUsage { get; set; }

        /// <summary>
        /// indicate if the parameter is also covered by channel definition
        /// </summary>
        public bool IsCoveredByChannel { get; set; }
        /// <summary>
        /// used for displaying parameters (for PG-HW Data table in Product Report)
        /// </summary>
        public int OrderIndex { get; set; }
        /// <summary>
        /// used to identify calculation result usage for values
        /// </summary>
        public bool HasCalculationValue { get; set; }
    }
}
