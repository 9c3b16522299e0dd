/*
 * Ways a channel can be wired. None is 0 and the default, and later members count upward in
 * declaration order, so SubordinateBySecondary is 8.
 */
using System.Runtime.Serialization;

namespace ReportViewerRTOs.Enums
{ 
    public enum ChannelWiringType
    {
        [EnumMember]  None,
        [EnumMember]  Channel,
        [EnumMember]  HalfBridge,
        [EnumMember]  FullBridge,
        [EnumMember]  CascadedBridge,
        [EnumMember]  Parallel,
        [EnumMember]  ParallelPrimaryBridge,
        [EnumMember]  ParallelPrimaryDisplacement,
        [EnumMember]  SubordinateBySecondary
    }
}
