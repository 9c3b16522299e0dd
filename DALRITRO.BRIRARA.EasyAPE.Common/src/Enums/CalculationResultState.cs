/*
 * Four calculation outcome states marked for data contracts; Inactive is the implicit zero
 * default.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum CalculationResultState {
        [EnumMember]
        Inactive,
        [EnumMember]
        Error,
        [EnumMember]
        Warning,
        [EnumMember]
        Ok
    }
}
