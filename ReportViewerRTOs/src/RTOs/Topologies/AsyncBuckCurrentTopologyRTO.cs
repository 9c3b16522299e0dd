/*
 * Holds the settings of the AsyncBuckCurrent topology as a protobuf-net contract keyed by
 * ProtoMember numbers rather than by property order. Tags 1 to 14 match those of
 * AsyncBuckVoltageTopologyRTO name for name, and RshuntR adds tag 15. Each PhysicalQuantityRTO
 * starts as zero in its unit, T1 starts null, and the constructor passes Topology.AsyncBuckCurrent
 * to the base.
 */
using System;
using ReportViewerRTOs.Structs;
using ReportViewerRTOs.Enums;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class AsyncBuckCurrentTopologyRTO : TopologyRTO
    {
        [ProtoMember(1)]
        public PhysicalQuantityRTO LL { get; set; } = new PhysicalQuantityRTO(0.0, "µH");
        [ProtoMember(2)]
        public PhysicalQuantityRTO LEsr { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");
        [ProtoMember(3)]
        public PhysicalQuantityRTO CinC { get; set; } = new PhysicalQuantityRTO(0.0, "µF");
        [ProtoMember(4)]
        public PhysicalQuantityRTO CinEsr { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");
        [ProtoMember(5)]
        public PhysicalQuantityRTO CoutC { get; set; } = new PhysicalQuantityRTO(0.0, "µF");
        [ProtoMember(6)]
        public PhysicalQuantityRTO CoutEsr { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");
        [ProtoMember(7)]
        public ProductInfoRTO T1 { get; set; }
        [ProtoMember(8)]
        public int T1ChannelNumber { get; set; }
        [ProtoMember(9)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");
        [ProtoMember(10)]
        public PhysicalQuantityRTO Fsw { get; set; } = new PhysicalQuantityRTO(0.0, "kHz");
        [ProtoMember(11)]
        public PhysicalQuantityRTO Rswcs { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");
        [ProtoMember(12)]
        public PhysicalQuantityRTO D1Vf { get; set; } = new PhysicalQuantityRTO(0.0, "V");
        [ProtoMember(13)]
        public PhysicalQuantityRTO D1R { get; set; } = new PhysicalQuantityRTO(0.0, "Ohm");
        [ProtoMember(14)]
        public PhysicalQuantityRTO D1Crt { get; set; } = new PhysicalQuantityRTO(0.0, "nF");
        /// <summary>
        /// RshuntR is the only member beyond the voltage variant, and data without tag 15 leaves it
        /// at its zero mOhm default.
        /// </summary>
        [ProtoMember(15)]
        public PhysicalQuantityRTO RshuntR { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");


        /// <summary>
        /// Fixes Topology.AsyncBuckCurrent through the base constructor, so the topology kind
        /// follows the class rather than any property set here.
        /// </summary>
        public AsyncBuckCurrentTopologyRTO() : base(Topology.AsyncBuckCurrent)
        {

        }

    }
}
