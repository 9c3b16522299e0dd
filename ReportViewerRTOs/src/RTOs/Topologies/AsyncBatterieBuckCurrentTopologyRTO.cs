/*
 * Holds the values of the AsyncBatterieBuckCurrent topology as protobuf members 1 to 15, almost
 * all of them PhysicalQuantityRTO values with a unit string. Quantities start at zero in their
 * unit, and the constructor passes Topology.AsyncBatterieBuckCurrent to the base class. Members
 * and tags match AsyncBoostCurrentTopologyRTO exactly; only that topology value differs.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class AsyncBatterieBuckCurrentTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// Tags 1 to 15 identify each member on the wire; renumbering or reusing one stops data
        /// written under the old numbers from reading back into the same property.
        /// </summary>
        [ProtoMember(1)]
        public Structs.PhysicalQuantityRTO LL { get; set; } = new Structs.PhysicalQuantityRTO(0, "µH");

        [ProtoMember(2)]
        public Structs.PhysicalQuantityRTO LEsr { get; set; } = new Structs.PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// Capacitances here are given the unit "µF", unlike D1Crt, which uses "nF"; readers get
        /// the unit from the stored value.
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
        
        /// <summary>
        /// The units mOhm, Ohm, kHz and the rest are plain strings; nothing converts between them.
        /// </summary>
        [ProtoMember(11)]
        public Structs.PhysicalQuantityRTO Rswcs { get; set; } = new Structs.PhysicalQuantityRTO(0, "mOhm");
        
        [ProtoMember(12)]
        public Structs.PhysicalQuantityRTO D1Vf { get; set; } = new Structs.PhysicalQuantityRTO(0, "V");

        [ProtoMember(13)]
        public Structs.PhysicalQuantityRTO D1R { get; set; } = new Structs.PhysicalQuantityRTO(0, "Ohm");

        [ProtoMember(14)]
        public Structs.PhysicalQuantityRTO D1Crt { get; set; } = new Structs.PhysicalQuantityRTO(0, "nF");

        [ProtoMember(15)]
        public Structs.PhysicalQuantityRTO RshuntR { get; set; } = new Structs.PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// This is the class's only constructor, so every instance gets the same fixed topology
        /// value.
        /// </summary>
        public AsyncBatterieBuckCurrentTopologyRTO() : base(Topology.AsyncBatterieBuckCurrent)
        {
        }
    }
}
