/*
 * Plain property bag: minimum, typical and maximum value, each with its own usage, plus the
 * parameter giving their unit.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.Data
{
    /// <summary>
    /// Data-side parameter value as read by ParametricParameterRTO.CreateMin/Typ/Max.
    /// </summary>
    public class ParameterValue
    {
        public double MinValue { get; set; }
        public double TypValue { get; set; }
        public double MaxValue { get; set; }
        public ParameterValueUsage MinValueUsage { get; set; }
        public ParameterValueUsage TypValueUsage { get; set; }
        public ParameterValueUsage MaxValueUsage { get; set; }
        /// <summary>
        /// Nothing sets Parameter here, so it is null until assigned.
        /// </summary>
        public Parameter Parameter { get; set; }
    }

    public class Parameter
    {
        public string Unit { get; set; }
    }
}
