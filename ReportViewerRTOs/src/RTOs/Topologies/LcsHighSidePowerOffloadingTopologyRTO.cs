using ReportViewerRTOs.Structs;
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the LcsHighSidePowerOffloading topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class LcsHighSidePowerOffloadingTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// <para>Gets or sets the Rps1 value</para>
        /// </summary>
        [ProtoMember(1)]
        public PhysicalQuantityRTO Rps1 { get; set; } = new PhysicalQuantityRTO(0.0, "Ohm");

        /// <summary>
        /// <para>Gets or sets the Rps2 value</para>
        /// </summary>
        [ProtoMember(2)]
        public PhysicalQuantityRTO Rps2 { get; set; } = new PhysicalQuantityRTO(0.0, "Ohm");

        /// <summary>
        /// <para>Gets or sets the Rdson value in milli ohm</para>
        /// </summary>
        [ProtoMember(3)]
        public PhysicalQuantityRTO Rdson { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="LcsHighSidePowerOffloadingTopologyRTO" /> class</para>
        /// </summary>
        public LcsHighSidePowerOffloadingTopologyRTO()
            : base(Topology.LcsHighSidePowerOffloading)
        {
        }
    }
}
