using ReportViewerRTOs.Structs;
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the LcsExternalTransistor topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class LcsExternalTransistorTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// <para>Gets or sets the Rthja</para>
        /// </summary>
        [ProtoMember(1)]
        public PhysicalQuantityRTO Rthja { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");

        /// <summary>
        /// <para>Gets or sets the Beta</para>
        /// </summary>
        [ProtoMember(2)]
        public PhysicalQuantityRTO Beta { get; set; } = new PhysicalQuantityRTO(0.0, "");

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="LcsExternalTransistorTopologyRTO" /> class</para>
        /// </summary>
        public LcsExternalTransistorTopologyRTO()
            : base(Topology.LcsExternalTransistor)
        {
        }
    }
}
