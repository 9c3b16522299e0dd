/*
 * Holds the inputs of the SyncSepicVoltage topology for .NET and protobuf-net serialization. It
 * matches the SyncSepicCurrent class tag for tag from 1 to 16 but has no RshuntR. Each
 * PhysicalQuantityRTO property starts at value 0 with its unit string. T1 and T2 start null.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;

namespace ReportViewerRTOs.RTOs.Topologies
{
    //***********************************************************************************
    /// <summary>
    /// Serializable RTO class that represents Sync Sepic Voltage

    /// </summary>
    //***********************************************************************************
    [Serializable, ProtoContract]
    public class SyncSepicVoltageTopologyRTO : TopologyRTO
    {
        #region Constructor

        //************************************************************************
        /// <summary>
        /// Default Constructor
        /// </summary>
        //************************************************************************
        public SyncSepicVoltageTopologyRTO()
            :base(Topology.SyncSepicVoltage)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Tags identify values in protobuf data, so renumbering makes stored data read into a
        /// different property.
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
        /// CSepicC and CSepicEsr take tags 7 and 8, which places the T1 group at tags 9 to 11.
        /// </summary>
        [ProtoMember(7)]
        public PhysicalQuantityRTO CSepicC { get; set; } = new PhysicalQuantityRTO(0, "µF");

        [ProtoMember(8)]
        public PhysicalQuantityRTO CSepicEsr { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// T1 starts null; only the PhysicalQuantityRTO properties get defaults.
        /// </summary>
        [ProtoMember(9)]
        public ProductInfoRTO T1 { get; set; }

        [ProtoMember(10)]
        public int T1ChannelNumber { get; set; }

        [ProtoMember(11)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0, "K/W");

        [ProtoMember(12)]
        public PhysicalQuantityRTO Fsw { get; set; } = new PhysicalQuantityRTO(0, "kHz");

        [ProtoMember(13)]
        public PhysicalQuantityRTO Rswcs { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(14)]
        public ProductInfoRTO T2 { get; set; }

        [ProtoMember(15)]
        public int T2ChannelNumber { get; set; }

        /// <summary>
        /// RthjaT2 holds tag 16, the highest here, so a new property needs a tag above 16.
        /// </summary>
        [ProtoMember(16)]
        public PhysicalQuantityRTO RthjaT2 { get; set; } = new PhysicalQuantityRTO(0, "K/W");
        #endregion
    }
}
