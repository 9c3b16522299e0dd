/*
 * Uses the same names as ParameterValueUsage plus a leading None, so each shared name's number is
 * one higher here.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum ParametricStatus {
        [EnumMember]
        None,
        [EnumMember]
        Empty,
        [EnumMember]
        NA,
        [EnumMember]
        TBD,
        [EnumMember]
        Value,
        [EnumMember]
        Percent
    }
}
