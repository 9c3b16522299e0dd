using ReportViewerRTOs.Structs;
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the CfgGateDriverDoubleHighSide topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class CfgGateDriverDoubleHighSideTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// <para>Gets or sets the product of the transistor T1</para>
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
        /// <para>Gets or sets the product info of the transistor T2</para>
        /// </summary>
        [ProtoMember(4)]
        public ProductInfoRTO T2 { get; set; }

        /// <summary>
        /// <para>Gets or sets the channel number for the transistor T2</para>
        /// </summary>
        [ProtoMember(5)]
        public int T2ChannelNumber { get; set; }

        /// <summary>
        /// <para>Gets or sets the Rthja at max current for the T2 package</para>
        /// </summary>
        [ProtoMember(6)]
        public PhysicalQuantityRTO RthjaT2 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");

        /// <summary>
        /// <para>Gets or sets the mosfet in parallel for the transistor T1</para>
        /// </summary>
        [ProtoMember(7)]
        public int MosfetInParallelT1 { get; set; }

        /// <summary>
        /// <para>Gets or sets the mosfet in parallel for the transistor T2</para>
        /// </summary>
        [ProtoMember(8)]
        public int MosfetInParallelT2 { get; set; }

        /// <summary>
        /// <para>Gets or sets the gate resistance</para>
        /// </summary>
        [ProtoMember(9)]
        public PhysicalQuantityRTO RGate { get; set; } = new PhysicalQuantityRTO(0.0, "Ohm");

        /// <summary>
        /// <para>Gets or sets RT1 value</para>
        /// </summary>
        [ProtoMember(10)]
        public PhysicalQuantityRTO RNtc { get; set; } = new PhysicalQuantityRTO(0, "kOhm");

        /// <summary>
        /// <para>Gets or sets BT1 value</para>
        /// </summary>
        [ProtoMember(11)]
        public PhysicalQuantityRTO BNtc { get; set; } = new PhysicalQuantityRTO(0, "K");

        /// <summary>
        /// <para>Gets or sets RSHUNT value</para>
        /// </summary>
        [ProtoMember(12)]
        public PhysicalQuantityRTO RshuntR { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="CfgGateDriverDoubleHighSideTopologyRTO" /> class</para>
        /// </summary>
        public CfgGateDriverDoubleHighSideTopologyRTO()
            : base(Topology.CfgGateDriverDoubleHighSide)
        {
        }
    }
}
