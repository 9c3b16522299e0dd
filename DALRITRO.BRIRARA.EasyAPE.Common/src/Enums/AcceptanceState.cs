/*
 * Three-valued accept or decline state whose zero default is Undefined.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum AcceptanceState {
        Undefined = 0,
        Accepted,
        Declined,
    }
}
