/*
 * Builds the report form of one parameter bound, minimum, typical or maximum, from either the
 * domain ParameterValue or the aliased data ParameterValue. Each public factory picks the bound's
 * value, its usage flag and the parameter's unit, then hands them to Create, which scales
 * percentages and maps the usage onto ParametricStatus through ToParametricStatus.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using DALRITRO.BRIRARA.EasyAPE.Domain;
using ApeParameterValue = DALRITRO.BRIRARA.EasyAPE.Data.ParameterValue;
using DomainParameterValueUsageEnum = DALRITRO.BRIRARA.EasyAPE.Common.Enums.ParameterValueUsage;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class ParametricParameterRTO
    {
        [ProtoMember(1)]
        public PhysicalQuantityRTO PhysicalQuantity { get; set; }
        [ProtoMember(2)]
        public ParametricStatus Status { get; set; }

        public static ParametricParameterRTO CreateMin(ParameterValue parameterValue)
        {
            var parameterValueUsageEnum = parameterValue.MinValueUsage;
            var minValue = parameterValue.MinValue;
            // The unit comes from the parameter rather than the value, so min, typ and max of one
            // parameter all carry the same unit.
            var unit = parameterValue.Parameter.Unit;
            return Create(minValue, unit, parameterValueUsageEnum);
        }
        
        public static ParametricParameterRTO CreateMin(ApeParameterValue parameterValue)
        {
            // The data-side usage is converted by name: its ToString text is parsed as the domain
            // enum and the TryParse result is ignored. A name with no domain match leaves the out
            // value at the enum's zero value, and a numeric string parses to that number even
            // without a named member, which later reaches the default branch of ToParametricStatus
            // and throws.
            Enum.TryParse<DomainParameterValueUsageEnum>(parameterValue.MinValueUsage.ToString(), out var parameterValueUsageEnum);
            var minValue = parameterValue.MinValue;
            var unit = parameterValue.Parameter.Unit;
            return Create(minValue, unit, parameterValueUsageEnum);
        }

        public static ParametricParameterRTO CreateTyp(ParameterValue parameterValue)
        {
            var parameterValueUsageEnum = parameterValue.TypValueUsage;
            var typValue = parameterValue.TypValue;
            var unit = parameterValue.Parameter.Unit;
            return Create(typValue, unit, parameterValueUsageEnum);
        }
        
        public static ParametricParameterRTO CreateTyp(ApeParameterValue parameterValue)
        {
            // Same name-based usage conversion as in the data-side CreateMin.
            Enum.TryParse<DomainParameterValueUsageEnum>(parameterValue.TypValueUsage.ToString(), out var parameterValueUsageEnum);
            var typValue = parameterValue.TypValue;
            var unit = parameterValue.Parameter.Unit;
            return Create(typValue, unit, parameterValueUsageEnum);
        }

        public static ParametricParameterRTO CreateMax(ParameterValue parameterValue)
        {
            var parameterValueUsageEnum = parameterValue.MaxValueUsage;
            var maxValue = parameterValue.MaxValue;
            var unit = parameterValue.Parameter.Unit;
            return Create(maxValue, unit, parameterValueUsageEnum);
        }
        
        public static ParametricParameterRTO CreateMax(ApeParameterValue parameterValue)
        {
            // Same name-based usage conversion as in the data-side CreateMin.
            Enum.TryParse<DomainParameterValueUsageEnum>(parameterValue.MaxValueUsage.ToString(), out var parameterValueUsageEnum);
            var maxValue = parameterValue.MaxValue;
            var unit = parameterValue.Parameter.Unit;
            return Create(maxValue, unit, parameterValueUsageEnum);
        }
        
        private static ParametricParameterRTO Create(double value, string unit, DomainParameterValueUsageEnum parameterValueUsageEnum)
        {
            // Percent values are stored as fractions: a value of 5 with usage Percent becomes
            // 0.05, while the unit is kept and the status still records Percent.
            if (parameterValueUsageEnum == DomainParameterValueUsageEnum.Percent)
            {
                value /= 100d;
            }
            
            var physicalQuantity = new PhysicalQuantityRTO(value, unit);
            var status = ToParametricStatus(parameterValueUsageEnum);

            return new ParametricParameterRTO
            {
                PhysicalQuantity = physicalQuantity,
                Status = status
            };
        }

        /// <summary>
        /// Maps each usage member to the ParametricStatus member of the same name; any other value
        /// throws ApplicationException, so a new usage member needs a case here before Create can
        /// accept it.
        /// </summary>
        private static ParametricStatus ToParametricStatus(DomainParameterValueUsageEnum parameterValueUsageEnum)
        {
            switch (parameterValueUsageEnum)
            {
                case DomainParameterValueUsageEnum.Empty:
                    return ParametricStatus.Empty;
                case DomainParameterValueUsageEnum.NA:
                    return ParametricStatus.NA;
                case DomainParameterValueUsageEnum.TBD:
                    return ParametricStatus.TBD;
                case DomainParameterValueUsageEnum.Value:
                    return ParametricStatus.Value;
                case DomainParameterValueUsageEnum.Percent:
                    return ParametricStatus.Percent;
                default:
                    throw new ApplicationException("Cannot convert following value from ParameterValueUsageEnum to ParametricStatus:" + parameterValueUsageEnum);
            }
        }
    }
}
