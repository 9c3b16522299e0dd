using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    /// <summary>
    /// DALDAREL and HSS are serialized by member name through EnumMember.
    /// </summary>
    public enum BridgeTypes {
        [EnumMember]
        DALDAREL,
        [EnumMember]
        HSS,
        [EnumMember]
        Bipolar,
        [EnumMember]
        Monopolar
    }
}
