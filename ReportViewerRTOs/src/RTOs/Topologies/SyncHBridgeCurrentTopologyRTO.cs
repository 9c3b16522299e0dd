/*
 * Holds the inputs of the SyncHBridgeCurrent topology for .NET and protobuf-net serialization.
 * Every PhysicalQuantityRTO property starts at value 0 with its own unit string, while the four
 * ProductInfoRTO references start null and the channel numbers start at 0. The members T1 to T4
 * each occupy three consecutive tags: the ProductInfoRTO, its channel number, then a quantity in
 * "K/W". RshuntR closes the list at tag 21.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;

namespace ReportViewerRTOs.RTOs.Topologies
{
    //***********************************************************************************
    /// <summary>
    /// Serializable RTO class that represents Sync H-Bridge Current

    /// </summary>
    //***********************************************************************************
    [Serializable, ProtoContract]
    public class SyncHBridgeCurrentTopologyRTO : TopologyRTO
    {
        #region Constructor

        //************************************************************************
        /// <summary>
        /// Default Constructor
        /// </summary>
        //************************************************************************
        public SyncHBridgeCurrentTopologyRTO()
            :base(Topology.SyncHBridgeCurrent)
        {
           
        }
        #endregion

        #region Properties

        /// <summary>
        /// Tags, not names, identify values in protobuf data; the same property name has a
        /// different tag in each topology class, so tags must not be copied from one class to
        /// another.
        /// </summary>
        [ProtoMember(1)]
        public PhysicalQuantityRTO LL { get; set; } = new PhysicalQuantityRTO(0, "µH");

        [ProtoMember(2)]
        public PhysicalQuantityRTO LEsr { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(3)]
        public PhysicalQuantityRTO CinC { get; set; } = new PhysicalQuantityRTO(0, "µF");

        [ProtoMember(4)]
        public PhysicalQuantityRTO CinEsr { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(5)]
        public PhysicalQuantityRTO CoutC { get; set; } = new PhysicalQuantityRTO(0, "µF");

        [ProtoMember(6)]
        public PhysicalQuantityRTO CoutEsr { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// The T1 group takes tags 7 to 9; Fsw and Rswcs at 10 and 11 then sit between it and the
        /// T2 group at 12 to 14.
        /// </summary>
        [ProtoMember(7)]
        public ProductInfoRTO T1 { get; set; }

        [ProtoMember(8)]
        public int T1ChannelNumber { get; set; }

        [ProtoMember(9)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0, "K/W");

        [ProtoMember(10)]
        public PhysicalQuantityRTO Fsw { get; set; } = new PhysicalQuantityRTO(0, "kHz");

        [ProtoMember(11)]
        public PhysicalQuantityRTO Rswcs { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(12)]
        public ProductInfoRTO T2 { get; set; }

        [ProtoMember(13)]
        public int T2ChannelNumber { get; set; }

        [ProtoMember(14)]
        public PhysicalQuantityRTO RthjaT2 { get; set; } = new PhysicalQuantityRTO(0, "K/W");

        /// <summary>
        /// T3 and T4 follow the same three-tag pattern, at 15 to 17 and 18 to 20.
        /// </summary>
        [ProtoMember(15)]
        public ProductInfoRTO T3 { get; set; }

        [ProtoMember(16)]
        public int T3ChannelNumber { get; set; }

        [ProtoMember(17)]
        public PhysicalQuantityRTO RthjaT3 { get; set; } = new PhysicalQuantityRTO(0, "K/W");

        [ProtoMember(18)]
        public ProductInfoRTO T4 { get; set; }

        [ProtoMember(19)]
        public int T4ChannelNumber { get; set; }

        [ProtoMember(20)]
        public PhysicalQuantityRTO RthjaT4 { get; set; } = new PhysicalQuantityRTO(0, "K/W");

        /// <summary>
        /// RshuntR uses tag 21, the highest here, so a new property needs a tag above 21 to avoid
        /// colliding.
        /// </summary>
        [ProtoMember(21)]
        public PhysicalQuantityRTO RshuntR { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        #endregion
    }
}
