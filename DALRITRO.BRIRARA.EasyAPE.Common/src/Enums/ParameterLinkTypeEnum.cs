/*
 * Parameter link kinds with explicit codes 0 to 3; Optional is the default.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum ParameterLinkTypeEnum {
        Optional = 0,
        Required = 1,
        Calculated = 2,
        NonCalculated = 3
    }
}
