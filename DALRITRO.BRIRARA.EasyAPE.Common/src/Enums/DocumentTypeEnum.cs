/*
 * Document formats marked for data contracts, with explicit codes 0 to 6, so each format keeps its
 * number if the members are reordered.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum DocumentTypeEnum {
        [EnumMember]
        Image = 0,
        [EnumMember]
        Word = 1,
        [EnumMember]
        Excel = 2,
        [EnumMember]
        Powerpoint = 3,
        [EnumMember]
        Xps = 4,
        [EnumMember]
        Pdf = 5,
        [EnumMember]
        Html = 6
    }
}
