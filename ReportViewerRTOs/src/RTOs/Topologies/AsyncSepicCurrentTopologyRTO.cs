/*
 * Holds the settings of the AsyncSepicCurrent topology as a protobuf-net contract with tags 1 to
 * 17 in declaration order. CSepicC and CSepicEsr take tags 7 and 8, so T1 and every member after
 * it sit two numbers above their tags in the buck classes. For example, RshuntR is at 17 here
 * rather than 15. Every PhysicalQuantityRTO starts at zero in its unit, and T1 starts null.
 */
using System;
using ReportViewerRTOs.Structs;
using ReportViewerRTOs.Enums;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class AsyncSepicCurrentTopologyRTO : TopologyRTO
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
        /// Tags 7 and 8 match AsyncSepicVoltageTopologyRTO, which shares tags 1 to 16 with this
        /// class name for name.
        /// </summary>
        [ProtoMember(7)]
        public PhysicalQuantityRTO CSepicC { get; set; } = new PhysicalQuantityRTO(0.0, "µF");
        [ProtoMember(8)]
        public PhysicalQuantityRTO CSepicEsr { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");
        [ProtoMember(9)]
        public ProductInfoRTO T1 { get; set; }
        [ProtoMember(10)]
        public int T1ChannelNumber { get; set; }
        [ProtoMember(11)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");
        [ProtoMember(12)]
        public PhysicalQuantityRTO Fsw { get; set; } = new PhysicalQuantityRTO(0.0, "kHz");
        [ProtoMember(13)]
        public PhysicalQuantityRTO Rswcs { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");
        [ProtoMember(14)]
        public PhysicalQuantityRTO D1Vf { get; set; } = new PhysicalQuantityRTO(0.0, "V");
        [ProtoMember(15)]
        public PhysicalQuantityRTO D1R { get; set; } = new PhysicalQuantityRTO(0.0, "Ohm");
        [ProtoMember(16)]
        public PhysicalQuantityRTO D1Crt { get; set; } = new PhysicalQuantityRTO(0.0, "nF"); 
        /// <summary>
        /// RshuntR is the only member absent from the voltage variant, and data lacking tag 17
        /// leaves it at zero mOhm.
        /// </summary>
        [ProtoMember(17)]
        public PhysicalQuantityRTO RshuntR { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");


        /// <summary>
        /// The base receives Topology.AsyncSepicCurrent.
        /// </summary>
        public AsyncSepicCurrentTopologyRTO() : base(Topology.AsyncSepicCurrent)
        {

        }

    }
}
