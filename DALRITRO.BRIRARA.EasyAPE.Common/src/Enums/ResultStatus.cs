/*
 * Result status for data contracts; None is 0, followed by Ok, Warn and Error.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum ResultStatus {
        [EnumMember]
        None,
        [EnumMember]
        Ok,
        [EnumMember]
        Warn,
        [EnumMember]
        Error,
    }
}
