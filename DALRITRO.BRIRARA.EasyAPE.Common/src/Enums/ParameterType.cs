/*
 * Two parameter kinds: Parametric, the zero default, and Textual.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum ParameterType {
        Parametric = 0,
        Textual = 1,
    }
}
