/*
 * Holds the settings of the AsyncBoostVoltage topology as a protobuf-net contract. Each property
 * is identified in serialized data by its ProtoMember number, not by its place in the class. Every
 * PhysicalQuantityRTO property starts as zero in a fixed unit, so a fresh instance has no null
 * quantities. T1 starts null and T1ChannelNumber starts at zero, and the constructor hands
 * Topology.AsyncBoostVoltage to the TopologyRTO base.
 */
using System;
using ReportViewerRTOs.Structs;
using ReportViewerRTOs.Enums;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class AsyncBoostVoltageTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// Tags run from 1 to 14 with no gaps, and changing a number already in use makes saved
        /// data load into the wrong property.
        /// </summary>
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
        /// Unlike the quantities, T1 has no initializer and stays null until it is assigned.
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

        public AsyncBoostVoltageTopologyRTO() : base(Topology.AsyncBoostVoltage)
        {

        }

    }
}
