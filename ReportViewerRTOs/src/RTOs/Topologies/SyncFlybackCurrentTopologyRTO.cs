/*
 * Holds the inputs of the SyncFlybackCurrent topology as a data object that both .NET
 * serialization and protobuf-net can carry. Each quantity starts as a PhysicalQuantityRTO with
 * value 0 and a fixed unit string, so a new object has every quantity present before anything is
 * set. The two ProductInfoRTO references stay null until assigned. The ProtoMember numbers, not
 * the property names or their order in the file, identify each value in protobuf data.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;

namespace ReportViewerRTOs.RTOs.Topologies
{
    //***********************************************************************************
    /// <summary>
    /// Serializable RTO class that represents Sync Flyback Current

    /// </summary>
    //***********************************************************************************
    [Serializable, ProtoContract]
    public class SyncFlybackCurrentTopologyRTO : TopologyRTO
    {
        #region Constructor

        //************************************************************************
        /// <summary>
        /// Default Constructor
        /// </summary>
        //************************************************************************
        public SyncFlybackCurrentTopologyRTO()
            : base(Topology.SyncFlybackCurrent)
        {
           
        }
        #endregion

        #region Properties

        /// <summary>
        /// Tags 1 to 16 are the keys of these values in stored or sent protobuf data; changing or
        /// reusing one makes older data read into a different property.
        /// </summary>
        [ProtoMember(1)]
        public PhysicalQuantityRTO LL { get; set; } = new PhysicalQuantityRTO(0, "µH");

        [ProtoMember(2)]
        public PhysicalQuantityRTO LEsr { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(3)]
        public PhysicalQuantityRTO LTurnsRatioN { get; set; } = new PhysicalQuantityRTO(0, "1");

        /// <summary>
        /// The capacitance carries the unit "µF" by default; the string is stored with the value,
        /// so anything reading the unit gets this label.
        /// </summary>
        [ProtoMember(4)]
        public PhysicalQuantityRTO CinC { get; set; } = new PhysicalQuantityRTO(0, "µF");

        [ProtoMember(5)]
        public PhysicalQuantityRTO CinEsr { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(6)]
        public PhysicalQuantityRTO CoutC { get; set; } = new PhysicalQuantityRTO(0, "µF");

        [ProtoMember(7)]
        public PhysicalQuantityRTO CoutEsr { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        /// <summary>
        /// T1 has no initializer, so it is null on a new object, unlike the PhysicalQuantityRTO
        /// members around it.
        /// </summary>
        [ProtoMember(8)]
        public ProductInfoRTO T1 { get; set; }

        /// <summary>
        /// Nothing in this class links this number to T1 beyond the name, so a caller sets the two
        /// together.
        /// </summary>
        [ProtoMember(9)]
        public int T1ChannelNumber { get; set; }

        [ProtoMember(10)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0, "K/W");

        /// <summary>
        /// The initializer runs for each new object, so every instance gets its own default Fsw,
        /// and changing one object's value leaves the others at 0 "kHz".
        /// </summary>
        [ProtoMember(11)]
        public PhysicalQuantityRTO Fsw { get; set; } = new PhysicalQuantityRTO(0, "kHz");

        [ProtoMember(12)]
        public PhysicalQuantityRTO Rswcs { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(13)]
        public ProductInfoRTO T2 { get; set; }

        [ProtoMember(14)]
        public int T2ChannelNumber { get; set; }

        [ProtoMember(15)]
        public PhysicalQuantityRTO RthjaT2 { get; set; } = new PhysicalQuantityRTO(0, "K/W");

        /// <summary>
        /// RshuntR holds the last tag, 16, so a new property needs a tag above 16.
        /// </summary>
        [ProtoMember(16)]
        public PhysicalQuantityRTO RshuntR { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        #endregion
    }
}
