/*
 * Wiring states of a load list item, marked for data contracts; values are implicit in declaration
 * order, from None at 0 to Uncompleted at 5.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum LoadListItemWiringState {
        [EnumMember]
        None,
        [EnumMember]
        NotWired,
        [EnumMember]
        Wired,
        [EnumMember]
        WiredInconsistend,
        [EnumMember]
        WiredDeleted,
        [EnumMember]
        Uncompleted
    }
}
