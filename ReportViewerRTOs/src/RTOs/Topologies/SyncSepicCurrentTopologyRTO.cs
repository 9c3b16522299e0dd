/*
 * Holds the inputs of the SyncSepicCurrent topology for .NET and protobuf-net serialization.
 * Compared with the flyback class, it has no LTurnsRatioN and adds CSepicC and CSepicEsr at tags 7
 * and 8, so T1's group starts at tag 9. Each PhysicalQuantityRTO property starts at value 0 with a
 * unit string. The ProductInfoRTO references start null.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;

namespace ReportViewerRTOs.RTOs.Topologies
{
    //***********************************************************************************
    /// <summary>
    /// Serializable RTO class that represents Sync Sepic Current

    /// </summary>
    //***********************************************************************************
    [Serializable, ProtoContract]
    public class SyncSepicCurrentTopologyRTO : TopologyRTO
    {
        #region Constructor

        //************************************************************************
        /// <summary>
        /// Default Constructor
        /// </summary>
        //************************************************************************
        public SyncSepicCurrentTopologyRTO()
            : base(Topology.SyncSepicCurrent)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// The tag numbers are the field keys in protobuf data; the same name carries a different
        /// tag in other topology classes, so tags are not interchangeable between them.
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
        /// The coupling capacitor default uses the "µF" label, the same as the other capacitors.
        /// </summary>
        [ProtoMember(7)]
        public PhysicalQuantityRTO CSepicC { get; set; } = new PhysicalQuantityRTO(0, "µF");

        /// <summary>
        /// Because CSepicEsr takes tag 8, T1, its channel number and RthjaT1 follow at tags 9 to
        /// 11.
        /// </summary>
        [ProtoMember(8)]
        public PhysicalQuantityRTO CSepicEsr { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// T1 starts null, because only the PhysicalQuantityRTO properties have initializers.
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

        /// <summary>
        /// The T2 group sits at tags 14 to 16, after Fsw and Rswcs at 12 and 13.
        /// </summary>
        [ProtoMember(14)]
        public ProductInfoRTO T2 { get; set; }

        [ProtoMember(15)]
        public int T2ChannelNumber { get; set; }

        [ProtoMember(16)]
        public PhysicalQuantityRTO RthjaT2 { get; set; } = new PhysicalQuantityRTO(0, "K/W");

        /// <summary>
        /// RshuntR holds tag 17, the highest here; a new property needs a tag above 17.
        /// </summary>
        [ProtoMember(17)]
        public PhysicalQuantityRTO RshuntR { get; set; } = new PhysicalQuantityRTO(0, "mOhm");
        #endregion
    }
}
