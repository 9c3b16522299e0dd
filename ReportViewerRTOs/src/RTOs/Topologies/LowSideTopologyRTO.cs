using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the LowSide topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class LowSideTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// <para>Initializes a new instance of the <see cref="LowSideTopologyRTO" /> class</para>
        /// </summary>
        public LowSideTopologyRTO()
            : base(Topology.LowSide)
        {
        }
    }
}
