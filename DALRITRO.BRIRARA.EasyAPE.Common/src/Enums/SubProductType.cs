/*
 * Sub-product slots for data contracts: OriginalChannel is 0, and T1 to T6 take 1 to 6, so each Tn
 * equals n.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum SubProductType {
        [EnumMember]
        OriginalChannel,
        [EnumMember]
        T1,
        [EnumMember]
        T2,
        [EnumMember]
        T3,
        [EnumMember]
        T4,
        [EnumMember]
        T5,
        [EnumMember]
        T6
    }
}
