using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the LcsLowSide topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class LcsLowSideTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// <para>Initializes a new instance of the <see cref="LcsLowSideTopologyRTO" /> class</para>
        /// </summary>
        public LcsLowSideTopologyRTO()
            : base(Topology.LcsLowSide)
        {
        }
    }
}
