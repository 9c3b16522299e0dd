/*
 * Product lifecycle states with fixed codes: Development 0, Available 1, Discontinued 2.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum ProductState {
        [EnumMember]
        Development = 0,
        [EnumMember]
        Available = 1,
        [EnumMember]
        Discontinued = 2,
    }
}
