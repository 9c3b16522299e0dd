using ReportViewerRTOs.Structs;
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the GateDriverHighSide topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class GateDriverHighSideTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// <para>Gets or sets the product info of the transistor T1</para>
        /// </summary>
        [ProtoMember(1)]
        public ProductInfoRTO T1 { get; set; }

        /// <summary>
        /// <para>Gets or sets the channel number for the transistor T1</para>
        /// </summary>
        [ProtoMember(2)]
        public int T1ChannelNumber { get; set; }

        /// <summary>
        /// <para>Gets or sets the Rthja at max current for the T1 package</para>
        /// </summary>
        [ProtoMember(3)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");

        /// <summary>
        /// <para>Gets or sets the mosfet in parallel for the transistor T1</para>
        /// </summary>
        [ProtoMember(4)]
        public int MosfetInParallel { get; set; }

        /// <summary>
        /// <para>Gets or sets the gate resistance</para>
        /// </summary>
        [ProtoMember(5)]
        public PhysicalQuantityRTO RGate { get; set; } = new PhysicalQuantityRTO(0.0, "Ohm");

        /// <summary>
        /// <para>Gets or sets RT1 value</para>
        /// </summary>
        [ProtoMember(6)]
        public PhysicalQuantityRTO RNtc { get; set; } = new PhysicalQuantityRTO(0, "kOhm");

        /// <summary>
        /// <para>Gets or sets BT1 value</para>
        /// </summary>
        [ProtoMember(7)]
        public PhysicalQuantityRTO BNtc { get; set; } = new PhysicalQuantityRTO(0, "K");

        /// <summary>
        /// <para>Gets or sets RSHUNT value</para>
        /// </summary>
        [ProtoMember(8)]
        public PhysicalQuantityRTO RshuntR { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="GateDriverHighSideTopologyRTO" /> class</para>
        /// </summary>
        public GateDriverHighSideTopologyRTO()
            : base(Topology.GateDriverHighSide)
        {
        }
    }
}
