using ReportViewerRTOs.Structs;
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the SyncBuckVoltage topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class SyncBuckVoltageTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// <para>Gets or sets the Inductance</para>
        /// </summary>
        [ProtoMember(1)]
        public PhysicalQuantityRTO LL { get; set; } = new PhysicalQuantityRTO(0.0, "µH");

        /// <summary>
        /// <para>Gets or sets the ESR for the inductor</para>
        /// </summary>
        [ProtoMember(2)]
        public PhysicalQuantityRTO LEsr { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");

        /// <summary>
        /// <para>Gets or sets the input capacitance</para>
        /// </summary>
        [ProtoMember(3)]
        public PhysicalQuantityRTO CinC { get; set; } = new PhysicalQuantityRTO(0.0, "µF");

        /// <summary>
        /// <para>Gets or sets the ESR of the input capacitance</para>
        /// </summary>
        [ProtoMember(4)]
        public PhysicalQuantityRTO CinEsr { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");

        /// <summary>
        /// <para>Gets or sets the output capacitance</para>
        /// </summary>
        [ProtoMember(5)]
        public PhysicalQuantityRTO CoutC { get; set; } = new PhysicalQuantityRTO(0.0, "µF");

        /// <summary>
        /// <para>Gets or sets the ESR of the output capacitance</para>
        /// </summary>
        [ProtoMember(6)]
        public PhysicalQuantityRTO CoutEsr { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");

        /// <summary>
        /// <para>Gets or sets the product info of the transistor T1</para>
        /// </summary>
        [ProtoMember(7)]
        public ProductInfoRTO T1 { get; set; }

        /// <summary>
        /// <para>Gets or sets the channel number for the transistor T1</para>
        /// </summary>
        [ProtoMember(8)]
        public int T1ChannelNumber { get; set; }

        /// <summary>
        /// <para>Gets or sets the Rthja at max current for the T1 package</para>
        /// </summary>
        [ProtoMember(9)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");

        /// <summary>
        /// <para>Gets or sets the switching frequency</para>
        /// </summary>
        [ProtoMember(10)]
        public PhysicalQuantityRTO Fsw { get; set; } = new PhysicalQuantityRTO(0.0, "kHz");

        /// <summary>
        /// <para>Gets or sets the current sensing resistance</para>
        /// </summary>
        [ProtoMember(11)]
        public PhysicalQuantityRTO Rswcs { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");

        /// <summary>
        /// <para>Gets or sets the product info of the transistor T2</para>
        /// </summary>
        [ProtoMember(12)]
        public ProductInfoRTO T2 { get; set; }

        /// <summary>
        /// <para>Gets or sets the channel number for the transistor T2</para>
        /// </summary>
        [ProtoMember(13)]
        public int T2ChannelNumber { get; set; }

        /// <summary>
        /// <para>Gets or sets the Rthja at max current for the T2 package</para>
        /// </summary>
        [ProtoMember(14)]
        public PhysicalQuantityRTO RthjaT2 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="SyncBuckVoltageTopologyRTO" /> class</para>
        /// </summary>
        public SyncBuckVoltageTopologyRTO()
            : base(Topology.SyncBuckVoltage)
        {
        }
    }
}
