using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the LcsHighSide topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class LcsHighSideTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// <para>Initializes a new instance of the <see cref="LcsHighSideTopologyRTO" /> class</para>
        /// </summary>
        public LcsHighSideTopologyRTO()
            : base(Topology.LcsHighSide)
        {
        }
    }
}
