/*
 * Two simulation modes with fixed codes: Repeat 0 and Extend 1.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum SimulationMode {
        [EnumMember]
        Repeat = 0,
        [EnumMember]
        Extend = 1,
    }
}
