/*
 * Holds the inputs of the SyncHBridgeVoltage topology for .NET and protobuf-net serialization. It
 * has the same properties and tags 1 to 20 as the SyncHBridgeCurrent class but no RshuntR. Each
 * PhysicalQuantityRTO property starts at value 0 with a unit string. The four ProductInfoRTO
 * references start null and the channel numbers start at 0.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;

namespace ReportViewerRTOs.RTOs.Topologies
{
    //***********************************************************************************
    /// <summary>
    /// Serializable RTO class that represents Sync H-Bridge Voltage

    /// </summary>
    //***********************************************************************************
    [Serializable, ProtoContract]
    public class SyncHBridgeVoltageTopologyRTO : TopologyRTO
    {
        #region Constructor

        //************************************************************************
        /// <summary>
        /// Default Constructor
        /// </summary>
        //************************************************************************
        public SyncHBridgeVoltageTopologyRTO()
            :base(Topology.SyncHBridgeVoltage)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Tags identify values in protobuf data; changing one makes existing data read into a
        /// different property.
        /// </summary>
        [ProtoMember(1)]
        public PhysicalQuantityRTO LL { get; set; } = new PhysicalQuantityRTO(0, "µH");

        /// <summary>
        /// The "mOhm" label here and on the other Esr properties travels with the value, so readers
        /// get that unit unless a caller replaces the whole object.
        /// </summary>
        [ProtoMember(2)]
        public PhysicalQuantityRTO LEsr { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// Capacitances default to the "µF" label, and that string is kept alongside the value.
        /// </summary>
        [ProtoMember(3)]
        public PhysicalQuantityRTO CinC { get; set; } = new PhysicalQuantityRTO(0, "µF");

        [ProtoMember(4)]
        public PhysicalQuantityRTO CinEsr { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(5)]
        public PhysicalQuantityRTO CoutC { get; set; } = new PhysicalQuantityRTO(0, "µF");

        [ProtoMember(6)]
        public PhysicalQuantityRTO CoutEsr { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// Each T group uses three consecutive tags: the ProductInfoRTO, its channel number, then a
        /// quantity in "K/W". For example, T1 takes 7 to 9, and T2 takes 12 to 14 after Fsw and
        /// Rswcs.
        /// </summary>
        [ProtoMember(7)]
        public ProductInfoRTO T1 { get; set; }

        [ProtoMember(8)]
        public int T1ChannelNumber { get; set; }

        [ProtoMember(9)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0, "K/W");

        /// <summary>
        /// A new object gets its own Fsw instance at 0 "kHz", so objects never share this default.
        /// </summary>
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

        /// <summary>
        /// RthjaT4 holds tag 20, the highest in this class, so a new property needs a tag above 20.
        /// </summary>
        [ProtoMember(20)]
        public PhysicalQuantityRTO RthjaT4 { get; set; } = new PhysicalQuantityRTO(0, "K/W");

        #endregion
    }
}
