/*
 * Holds six ProductInfoRTO entries, each with a channel number, and six Rthja quantities for the
 * ThreePhaseBridge topology, for .NET and protobuf-net serialization. No property has an
 * initializer, so the references start null and the channel numbers start at 0.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;

namespace ReportViewerRTOs.RTOs.Topologies
{
    //***********************************************************************************
    /// <summary>
    /// Serializable RTO class that represents Three Phase Bridge
    /// </summary>
    //***********************************************************************************
    [Serializable, ProtoContract]
    public class ThreePhaseBridgeTopologyRTO : TopologyRTO
    {
        #region Constructor

        //************************************************************************
        /// <summary>
        /// Default Constructor
        /// </summary>
        //************************************************************************
        public ThreePhaseBridgeTopologyRTO()
            :base(Topology.ThreePhaseBridge)
        {
           
        }
        #endregion

        #region Properties

        /// <summary>
        /// T1 to T5 alternate with their channel numbers on tags 1 to 10, for example T3 on 5 and
        /// T3ChannelNumber on 6.
        /// </summary>
        [ProtoMember(1)]
        public ProductInfoRTO T1 { get; set; }

        [ProtoMember(2)]
        public int T1ChannelNumber { get; set; }

        [ProtoMember(3)]
        public ProductInfoRTO T2 { get; set; }

        [ProtoMember(4)]
        public int T2ChannelNumber { get; set; }

        [ProtoMember(5)]
        public ProductInfoRTO T3 { get; set; }

        [ProtoMember(6)]
        public int T3ChannelNumber { get; set; }

        [ProtoMember(7)]
        public ProductInfoRTO T4 { get; set; }

        [ProtoMember(8)]
        public int T4ChannelNumber { get; set; }

        [ProtoMember(9)]
        public ProductInfoRTO T5 { get; set; }

        [ProtoMember(10)]
        public int T5ChannelNumber { get; set; }

        [ProtoMember(11)]
        public ProductInfoRTO T6 { get; set; }

        /// <summary>
        /// T6ChannelNumber uses tag 13, and no property in this class holds tag 12.
        /// </summary>
        [ProtoMember(13)]
        public int T6ChannelNumber { get; set; }

        /// <summary>
        /// Unlike the other topology classes here, the Rthja quantities have no initializer, so
        /// each is null, carrying neither a value nor a "K/W" unit, until it is assigned.
        /// </summary>
        [ProtoMember(14)]
        public PhysicalQuantityRTO RthjaT1 { get; set; }

        [ProtoMember(15)]
        public PhysicalQuantityRTO RthjaT2 { get; set; }

        [ProtoMember(16)]
        public PhysicalQuantityRTO RthjaT3 { get; set; }

        [ProtoMember(17)]
        public PhysicalQuantityRTO RthjaT4 { get; set; }

        [ProtoMember(18)]
        public PhysicalQuantityRTO RthjaT5 { get; set; }

        /// <summary>
        /// RthjaT6 holds tag 19, the highest here, so a new property needs a tag above 19, or the
        /// unused 12.
        /// </summary>
        [ProtoMember(19)]
        public PhysicalQuantityRTO RthjaT6 { get; set; }

        #endregion
    }
}
