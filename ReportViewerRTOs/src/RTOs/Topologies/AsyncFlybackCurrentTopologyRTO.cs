/*
 * Holds the settings of the AsyncFlybackCurrent topology as a protobuf-net contract. LTurnsRatioN
 * takes tag 3, and T1ChannelNumber carries tag 16 even though it is declared between tags 8 and 9.
 * Because protobuf-net matches fields by number, declaration order has no effect on the data.
 * Quantities start at zero in their units, and T1 starts null.
 */
using System;
using ReportViewerRTOs.Structs;
using ReportViewerRTOs.Enums;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class AsyncFlybackCurrentTopologyRTO : TopologyRTO
    {
        [ProtoMember(1)]
        public PhysicalQuantityRTO LL { get; set; } = new PhysicalQuantityRTO(0.0, "µH");
        [ProtoMember(2)]
        public PhysicalQuantityRTO LEsr { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");
        /// <summary>
        /// LTurnsRatioN defaults to zero with unit string "1". Taking tag 3 pushes CinC through T1
        /// one number above their tags in the buck classes, while RthjaT1 onward keep the buck
        /// numbers.
        /// </summary>
        [ProtoMember(3)]
        public PhysicalQuantityRTO LTurnsRatioN { get; set; } = new PhysicalQuantityRTO(0.0, "1");
        [ProtoMember(4)]
        public PhysicalQuantityRTO CinC { get; set; } = new PhysicalQuantityRTO(0.0, "µF");
        [ProtoMember(5)]
        public PhysicalQuantityRTO CinEsr { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");
        [ProtoMember(6)]
        public PhysicalQuantityRTO CoutC { get; set; } = new PhysicalQuantityRTO(0.0, "µF");
        [ProtoMember(7)]
        public PhysicalQuantityRTO CoutEsr { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");
        [ProtoMember(8)]
        public ProductInfoRTO T1 { get; set; }
        /// <summary>
        /// Numbered after the last field (15), so data written before it had a number reads back as
        /// channel zero.
        /// </summary>
        [ProtoMember(16)]
        public int T1ChannelNumber { get; set; }
        [ProtoMember(9)]
        public PhysicalQuantityRTO RthjaT1 { get; set; } = new PhysicalQuantityRTO(0.0, "K/W");
        [ProtoMember(10)]
        public PhysicalQuantityRTO Fsw { get; set; } = new PhysicalQuantityRTO(0.0, "kHz");
        [ProtoMember(11)]
        public PhysicalQuantityRTO Rswcs { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");
        [ProtoMember(12)]
        public PhysicalQuantityRTO D1Vf { get; set; } = new PhysicalQuantityRTO(0.0, "V");
        [ProtoMember(13)]
        public PhysicalQuantityRTO D1R { get; set; } = new PhysicalQuantityRTO(0.0, "Ohm");
        [ProtoMember(14)]
        public PhysicalQuantityRTO D1Crt { get; set; } = new PhysicalQuantityRTO(0.0, "nF");
        /// <summary>
        /// RshuntR sits at tag 15, the same tag it has in AsyncBuckCurrentTopologyRTO.
        /// </summary>
        [ProtoMember(15)]
        public PhysicalQuantityRTO RshuntR { get; set; } = new PhysicalQuantityRTO(0.0, "mOhm");


        public AsyncFlybackCurrentTopologyRTO() : base(Topology.AsyncFlybackCurrent)
        {

        }

    }
}
