/*
 * Special wiring cases with explicit codes; Standard is 0 and GateDriver is 3.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum SpecialWiringEnum {
        Standard = 0,
        HalfBridge = 1,
        IsDriver = 2,
        GateDriver = 3
    }
}
