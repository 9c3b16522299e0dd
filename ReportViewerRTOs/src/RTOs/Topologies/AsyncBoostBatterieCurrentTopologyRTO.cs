/*
 * Holds the values of the AsyncBoostBatterieCurrent topology as protobuf members 1 to 18, almost
 * all of them PhysicalQuantityRTO values with a unit string, each starting at zero. It matches
 * AsyncBoostCurrentTopologyRTO up to tag 14, adds D2Vf, D2R and D2Crt at tags 15 to 17, and moves
 * RshuntR from tag 15 to 18, so data of one type cannot be read as the other. The constructor
 * passes Topology.AsyncBoostBatterieCurrent to the base class.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class AsyncBoostBatterieCurrentTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// Tags identify each member on the wire; renumbering or reusing one stops data written
        /// under the old numbers from reading back into the same property.
        /// </summary>
        [ProtoMember(1)]
        public Structs.PhysicalQuantityRTO LL { get; set; } = new Structs.PhysicalQuantityRTO(0, "µH");

        [ProtoMember(2)]
        public Structs.PhysicalQuantityRTO LEsr { get; set; } = new Structs.PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// Capacitances here are given the unit "µF"; readers get the unit from the stored value.
        /// </summary>
        [ProtoMember(3)]
        public Structs.PhysicalQuantityRTO CinC { get; set; } = new Structs.PhysicalQuantityRTO(0, "µF");

        [ProtoMember(4)]
        public Structs.PhysicalQuantityRTO CinEsr { get; set; } = new Structs.PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(5)]
        public Structs.PhysicalQuantityRTO CoutC { get; set; } = new Structs.PhysicalQuantityRTO(0, "µF");

        [ProtoMember(6)]
        public Structs.PhysicalQuantityRTO CoutEsr { get; set; } = new Structs.PhysicalQuantityRTO(0, "mOhm");
        
        /// <summary>
        /// No initializer here, so this stays null on a new instance, unlike the quantity members.
        /// </summary>
        [ProtoMember(7)]
        public Structs.ProductInfoRTO T1 { get; set; }
        
        /// <summary>
        /// Defaults to 0 when not set.
        /// </summary>
        [ProtoMember(8)]
        public int T1ChannelNumber { get; set; }
        
        [ProtoMember(9)]
        public Structs.PhysicalQuantityRTO RthjaT1 { get; set; } = new Structs.PhysicalQuantityRTO(0, "K/W");
        
        [ProtoMember(10)]
        public Structs.PhysicalQuantityRTO Fsw { get; set; } = new Structs.PhysicalQuantityRTO(0, "kHz");
        
        [ProtoMember(11)]
        public Structs.PhysicalQuantityRTO Rswcs { get; set; } = new Structs.PhysicalQuantityRTO(0, "mOhm");
        
        [ProtoMember(12)]
        public Structs.PhysicalQuantityRTO D1Vf { get; set; } = new Structs.PhysicalQuantityRTO(0, "V");

        [ProtoMember(13)]
        public Structs.PhysicalQuantityRTO D1R { get; set; } = new Structs.PhysicalQuantityRTO(0, "Ohm");

        [ProtoMember(14)]
        public Structs.PhysicalQuantityRTO D1Crt { get; set; } = new Structs.PhysicalQuantityRTO(0, "nF");
        
        /// <summary>
        /// The D2 members repeat the units of the D1 members at tags 12 to 14: V, Ohm and nF.
        /// </summary>
        [ProtoMember(15)]
        public Structs.PhysicalQuantityRTO D2Vf { get; set; } = new Structs.PhysicalQuantityRTO(0, "V");

        [ProtoMember(16)]
        public Structs.PhysicalQuantityRTO D2R { get; set; } = new Structs.PhysicalQuantityRTO(0, "Ohm");

        [ProtoMember(17)]
        public Structs.PhysicalQuantityRTO D2Crt { get; set; } = new Structs.PhysicalQuantityRTO(0, "nF");

        /// <summary>
        /// Tag 18 here, whereas the two other topology classes use 15 for RshuntR.
        /// </summary>
        [ProtoMember(18)]
        public Structs.PhysicalQuantityRTO RshuntR { get; set; } = new Structs.PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// This is the class's only constructor, so every instance gets the same fixed topology
        /// value.
        /// </summary>
        public AsyncBoostBatterieCurrentTopologyRTO() : base(Topology.AsyncBoostBatterieCurrent)
        {
        }
    }
}
