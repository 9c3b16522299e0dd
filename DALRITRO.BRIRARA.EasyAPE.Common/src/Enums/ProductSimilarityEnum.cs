/*
 * Three similarity grades, Equal, Near and Far, numbered 0 to 2 in order.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum ProductSimilarityEnum {
        [EnumMember]
        Equal,
        [EnumMember]
        Near,
        [EnumMember]
        Far
    }
}
