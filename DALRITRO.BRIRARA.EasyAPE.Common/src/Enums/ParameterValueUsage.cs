/*
 * Parameter value usage codes 0 to 4; Empty is the zero default.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum ParameterValueUsage {
        Empty = 0,
        NA = 1,
        TBD = 2,
        Value = 3,
        Percent = 4,
    }
}
