/*
 * Holds the settings of the GateDriverBackToBackCommonSource topology as a protobuf-net contract
 * with tags 1 to 12. The T1 group (product, channel number, RthjaT1 and MosfetInParallelT1) takes
 * tags 1 to 4, and the T2 group takes 5 to 8. RGate, RNtc, BNtc and RshuntR follow at tags 9 to
 * 12, each starting at zero in its unit.
 */
using System;
using ReportViewerRTOs.Structs;
using ReportViewerRTOs.Enums;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class GateDriverBackToBackCommonSourceTopologyRTO : TopologyRTO
    {
        [ProtoMember(1)]
        public ProductInfoRTO T1 { get; set; }
        [ProtoMember(2)]
        public int T1ChannelNumber { get; set; }
        [ProtoMember(3)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");
        [ProtoMember(4)]
        public int MosfetInParallelT1 { get; set; }
        [ProtoMember(5)]
        public ProductInfoRTO T2 { get; set; }
        [ProtoMember(6)]
        public int T2ChannelNumber { get; set; }
        [ProtoMember(7)]
        public PhysicalQuantityRTO RthjaT2 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");
        [ProtoMember(8)]
        public int MosfetInParallelT2 { get; set; }
        /// <summary>
        /// RGate through RshuntR keep the same tags, 9 to 12, as in
        /// CfgGateDriverBackToBackCommonDrainTopologyRTO, and only the first eight tags are ordered
        /// differently.
        /// </summary>
        [ProtoMember(9)]
        public PhysicalQuantityRTO RGate { get; set; } = new PhysicalQuantityRTO(0.0, "Ohm");
        [ProtoMember(10)]
        public PhysicalQuantityRTO RNtc { get; set; } = new PhysicalQuantityRTO(0.0, "kOhm");
        [ProtoMember(11)]
        public PhysicalQuantityRTO BNtc { get; set; } = new PhysicalQuantityRTO(0.0, "K");
        [ProtoMember(12)]
        public PhysicalQuantityRTO RshuntR { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");


        public GateDriverBackToBackCommonSourceTopologyRTO() : base(Topology.GateDriverBackToBackCommonSource)
        {

        }

    }
}
