/*
 * Holds the settings of the AsyncBuckVoltage topology as a protobuf-net contract whose fields are
 * identified by ProtoMember numbers 1 to 14. Its members and tags are the same as those of
 * AsyncBoostVoltageTopologyRTO, and AsyncBuckCurrentTopologyRTO repeats them and adds tag 15. Each
 * PhysicalQuantityRTO starts at zero in its own unit, so on a fresh object only T1 can be null.
 */
using System;
using ReportViewerRTOs.Structs;
using ReportViewerRTOs.Enums;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class AsyncBuckVoltageTopologyRTO : TopologyRTO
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
        /// <summary>
        /// T1 has no initializer, and T1ChannelNumber below it is an int that stays zero until it
        /// is set.
        /// </summary>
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
        /// The base receives Topology.AsyncBuckVoltage, which ties this class to that enum value.
        /// </summary>
        public AsyncBuckVoltageTopologyRTO() : base(Topology.AsyncBuckVoltage)
        {

        }

    }
}
