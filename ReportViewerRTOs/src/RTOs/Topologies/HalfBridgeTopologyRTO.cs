using ReportViewerRTOs.Structs;
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the HalfBridge topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class HalfBridgeTopologyRTO : TopologyRTO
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
        /// <para>Gets or sets the Rthja at max current for the T1 package</para>
        /// </summary>
        [ProtoMember(5)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");

        /// <summary>
        /// <para>Gets or sets the Rthja at max current for the T2 package</para>
        /// </summary>
        [ProtoMember(6)]
        public PhysicalQuantityRTO RthjaT2 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="HalfBridgeTopologyRTO" /> class</para>
        /// </summary>
        public HalfBridgeTopologyRTO()
            : base(Topology.HalfBridge)
        {
        }
    }
}
