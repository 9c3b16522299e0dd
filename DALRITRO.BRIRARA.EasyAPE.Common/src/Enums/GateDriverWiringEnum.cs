/*
 * Gate driver wiring variants marked for data contracts, with explicit codes 0 to 3 and None as
 * the zero default.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum GateDriverWiringEnum {
        [EnumMember]
        None = 0,
        [EnumMember]
        Parallel = 1,
        [EnumMember]
        BackToBackCommonDrain = 2,
        [EnumMember]
        DoubleHighSide = 3
    }
}
