using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    /// <summary>
    ///     DTO (Data Transfer Object) for a CalcProduct's ParameterValue with ParameterValueUsage CALC (i.e. containing a
    ///     calculated value)
    /// </summary>
    [System.Serializable]
    public class CalcParameterValueDTO
    {
        public ProductParameterValueDetailDTO ProductParameterValueDetail { get; set; }
        public string OriginParameterValueId { get; set; }
        public double CalcParameterValue { get; set; }
        public ParameterValueUsage CalcParameterValueUsage { get; set; }
        public string TextualValue { get; set; }
    }
}
