/*
 * Release workflow states marked for data contracts, with fixed codes from Draft 0 to Archived 3.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum ReleaseState {
        [EnumMember]
        Draft = 0,
        [EnumMember]
        Signing = 1,
        [EnumMember]
        Released = 2,
        [EnumMember]
        Archived = 3
    }
}
