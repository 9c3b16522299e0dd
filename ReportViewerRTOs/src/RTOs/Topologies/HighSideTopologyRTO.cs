using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the HighSide topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class HighSideTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// <para>Initializes a new instance of the <see cref="HighSideTopologyRTO" /> class</para>
        /// </summary>
        public HighSideTopologyRTO()
            : base(Topology.HighSide)
        {
        }
    }
}
