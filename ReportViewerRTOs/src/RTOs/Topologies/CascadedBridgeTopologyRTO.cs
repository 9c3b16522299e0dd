/*
 * Holds the component values of a cascaded-bridge topology for protobuf-net. Its constructor
 * stamps the base with the CascadedBridge topology. Each quantity starts at zero with its own unit
 * (µH, mOhm, µF, K/W, kHz, V, Ohm, nF), and T1 carries the product information together with a
 * channel number. Its fields travel inside the base message under ProtoInclude tag 85.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class CascadedBridgeTopologyRTO : TopologyRTO
    {

        public CascadedBridgeTopologyRTO() : base(Topology.CascadedBridge) { }

        [ProtoMember(1)]
        public PhysicalQuantityRTO LL{ get; set; } = new PhysicalQuantityRTO(0, "µH");

        [ProtoMember(2)]
        public PhysicalQuantityRTO LEsr{ get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(3)]
        public PhysicalQuantityRTO CinC{ get; set; } = new PhysicalQuantityRTO(0, "µF");

        [ProtoMember(4)]
        public PhysicalQuantityRTO CinEsr{ get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(5)]
        public PhysicalQuantityRTO CoutC{ get; set; } = new PhysicalQuantityRTO(0, "µF");

        [ProtoMember(6)]
        public PhysicalQuantityRTO CoutEsr{ get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// T1 has no initializer, so it stays null until it is assigned or deserialized; readers
        /// must allow for that.
        /// </summary>
        [ProtoMember(7)]
        public ProductInfoRTO T1 { get; set; }

        [ProtoMember(8)]
        public Int32 T1ChannelNumber{ get; set; }

        [ProtoMember(9)]
        public PhysicalQuantityRTO RthjaT1{ get; set; } = new PhysicalQuantityRTO(0, "K/W");

        /// <summary>
        /// Fsw is kHz-based, while the load definitions keep PWM frequency in Hz, so converting is
        /// required before comparing the two.
        /// </summary>
        [ProtoMember(10)]
        public PhysicalQuantityRTO Fsw{ get; set; } = new PhysicalQuantityRTO(0, "kHz");

        [ProtoMember(11)]
        public PhysicalQuantityRTO Rswcs{ get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(12)]
        public PhysicalQuantityRTO D1Vf{ get; set; } = new PhysicalQuantityRTO(0, "V");

        [ProtoMember(13)]
        public PhysicalQuantityRTO D1R{ get; set; } = new PhysicalQuantityRTO(0, "Ohm");

        [ProtoMember(14)]
        public PhysicalQuantityRTO D1Crt{ get; set; } = new PhysicalQuantityRTO(0, "nF");

        [ProtoMember(15)]
        public PhysicalQuantityRTO RshuntR{ get; set; } = new PhysicalQuantityRTO(0, "mOhm");

    }
}
