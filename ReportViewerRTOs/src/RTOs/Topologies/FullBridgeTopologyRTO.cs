using ReportViewerRTOs.Structs;
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the FullBridge topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class FullBridgeTopologyRTO : TopologyRTO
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
        /// <para>Gets or sets the product info of the transistor T2</para>
        /// </summary>
        [ProtoMember(3)]
        public ProductInfoRTO T2 { get; set; }

        /// <summary>
        /// <para>Gets or sets the channel number for the transistor T2</para>
        /// </summary>
        [ProtoMember(4)]
        public int T2ChannelNumber { get; set; }

        /// <summary>
        /// <para>Gets or sets the product info of the transistor T3</para>
        /// </summary>
        [ProtoMember(5)]
        public ProductInfoRTO T3 { get; set; }

        /// <summary>
        /// <para>Gets or sets the channel number for the transistor T3</para>
        /// </summary>
        [ProtoMember(6)]
        public int T3ChannelNumber { get; set; }

        /// <summary>
        /// <para>Gets or sets the product info of the transistor T4</para>
        /// </summary>
        [ProtoMember(7)]
        public ProductInfoRTO T4 { get; set; }

        /// <summary>
        /// <para>Gets or sets the channel number for the transistor T4</para>
        /// </summary>
        [ProtoMember(8)]
        public int T4ChannelNumber { get; set; }

        /// <summary>
        /// <para>Gets or sets the Rthja at max current for the T1 package</para>
        /// </summary>
        [ProtoMember(9)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");

        /// <summary>
        /// <para>Gets or sets the Rthja at max current for the T2 package</para>
        /// </summary>
        [ProtoMember(10)]
        public PhysicalQuantityRTO RthjaT2 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");

        /// <summary>
        /// <para>Gets or sets the Rthja at max current for the T3 package</para>
        /// </summary>
        [ProtoMember(11)]
        public PhysicalQuantityRTO RthjaT3 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");

        /// <summary>
        /// <para>Gets or sets the Rthja at max current for the T4 package</para>
        /// </summary>
        [ProtoMember(12)]
        public PhysicalQuantityRTO RthjaT4 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="FullBridgeTopologyRTO" /> class</para>
        /// </summary>
        public FullBridgeTopologyRTO()
            : base(Topology.FullBridge)
        {
        }
    }
}
