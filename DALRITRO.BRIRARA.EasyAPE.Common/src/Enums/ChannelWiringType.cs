/*
 * Lists the ways an SCP channel can be wired; SCPChannelDTO holds one of these values per channel
 * in its ChannelWiringType property.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    /// <summary>
    /// None, the default, means no wiring is assigned.
    /// </summary>
    public enum ChannelWiringType {
        [EnumMember]
        None,
        [EnumMember]
        Channel,
        /// <summary>
        /// HalfBridge, FullBridge and CascadedBridge are the values that SCPChannelDTO.IsBridge
        /// counts as bridges.
        /// </summary>
        [EnumMember]
        HalfBridge,
        [EnumMember]
        FullBridge,
        [EnumMember]
        CascadedBridge,
        [EnumMember]
        Parallel,
        [EnumMember]
        ParallelPrimaryBridge,
        [EnumMember]
        ParallelPrimaryDisplacement,
        [EnumMember]
        SubordinateBySecondary
    }
}
