/*
 * Edit states of a load list item, marked for data contracts; values follow declaration order from
 * None at 0, so inserting a member shifts every later number.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum LoadListItemState {
        [EnumMember]
        None,
        [EnumMember]
        Created,
        [EnumMember]
        Changed,
        [EnumMember]
        Deleted,
        [EnumMember]
        ChangedWired,
        [EnumMember]
        DeletedWired,
        [EnumMember]
        Unchanged
    }
}
