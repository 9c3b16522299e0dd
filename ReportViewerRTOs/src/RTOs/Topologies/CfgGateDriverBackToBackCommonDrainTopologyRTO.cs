/*
 * Holds the settings of the CfgGateDriverBackToBackCommonDrain topology as a protobuf-net contract
 * with tags 1 to 12. T1 and T2 each have a channel number and an RthjaT quantity, and T2's group
 * starts at tag 4. Both MosfetInParallel counts come later, at tags 7 and 8. T1 and T2 start null,
 * the int members start at zero, and each PhysicalQuantityRTO starts at zero in its unit.
 */
using System;
using ReportViewerRTOs.Structs;
using ReportViewerRTOs.Enums;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Topologies
{

    [Serializable]
    [ProtoContract]
    public class CfgGateDriverBackToBackCommonDrainTopologyRTO : TopologyRTO
    {
        [ProtoMember(1)]
        public ProductInfoRTO T1 { get; set; }
        [ProtoMember(2)]
        public int T1ChannelNumber { get; set; }
        [ProtoMember(3)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");
        [ProtoMember(4)]
        public ProductInfoRTO T2 { get; set; }
        [ProtoMember(5)]
        public int T2ChannelNumber { get; set; }
        [ProtoMember(6)]
        public PhysicalQuantityRTO RthjaT2 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");
        /// <summary>
        /// These tags differ from GateDriverBackToBackCommonSourceTopologyRTO, where
        /// MosfetInParallelT1 is 4, so tags cannot be carried over between the two classes by
        /// property name.
        /// </summary>
        [ProtoMember(7)]
        public int MosfetInParallelT1 { get; set; }
        [ProtoMember(8)]
        public int MosfetInParallelT2 { get; set; }
        [ProtoMember(9)]
        public PhysicalQuantityRTO RGate { get; set; } = new PhysicalQuantityRTO(0.0, "Ohm");
        [ProtoMember(10)]
        public PhysicalQuantityRTO RNtc { get; set; } = new PhysicalQuantityRTO(0.0, "kOhm");
        [ProtoMember(11)]
        public PhysicalQuantityRTO BNtc { get; set; } = new PhysicalQuantityRTO(0.0, "K");
        [ProtoMember(12)]
        public PhysicalQuantityRTO RshuntR { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");


        public CfgGateDriverBackToBackCommonDrainTopologyRTO() : base(Topology.CfgGateDriverBackToBackCommonDrain)
        {

        }

    }
}
