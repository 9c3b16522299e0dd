/*
 * Holds the settings of the AsyncSepicVoltage topology as a protobuf-net contract, identified by
 * ProtoMember tags 1 to 16 in declaration order. It has the members of AsyncBuckVoltageTopologyRTO
 * plus CSepicC and CSepicEsr at tags 7 and 8, which places T1 and everything after it two tags
 * higher than in that class. PhysicalQuantityRTO members start at zero in their units, so on a
 * fresh object only T1 is null.
 */
using System;
using ReportViewerRTOs.Structs;
using ReportViewerRTOs.Enums;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class AsyncSepicVoltageTopologyRTO : TopologyRTO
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
        public PhysicalQuantityRTO CSepicC { get; set; } = new PhysicalQuantityRTO(0.0, "µF");
        [ProtoMember(8)]
        public PhysicalQuantityRTO CSepicEsr { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");
        /// <summary>
        /// Renumbering a tag already in use makes data saved under the old number load into
        /// whatever property now holds that number.
        /// </summary>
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
        /// Passes Topology.AsyncSepicVoltage to the base constructor.
        /// </summary>
        public AsyncSepicVoltageTopologyRTO() : base(Topology.AsyncSepicVoltage)
        {

        }

    }
}
