/*
 * Serializable settings object for Topology.ThreePhaseBridge, holding six ProductInfo slots, each
 * with a channel number, and six K/W-named values matched to them by suffix. It extends the
 * FullBridge layout from four slots to six.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class ThreePhaseBridgeTopologyDTO : TopologyDTO
    {
        public ThreePhaseBridgeTopologyDTO() : base(Topology.ThreePhaseBridge)
        {

        }
        public ProductInfo T1 { get; set; }
        public int T1ChannelNumber { get; set; }
        public ProductInfo T2 { get; set; }
        public int T2ChannelNumber { get; set; }
        public ProductInfo T3 { get; set; }
        public int T3ChannelNumber { get; set; }
        public ProductInfo T4 { get; set; }
        public int T4ChannelNumber { get; set; }
        public ProductInfo T5 { get; set; }
        public int T5ChannelNumber { get; set; }
        public ProductInfo T6 { get; set; }
        public int T6ChannelNumber { get; set; }
        /// <summary>
        /// These six have no initializer, unlike the Rthja properties in every other class here.
        /// Each therefore holds the PhysicalQuantity type's default, not 0 K/W, until assigned.
        /// </summary>
        public PhysicalQuantity RthjaT1 { get; set; }
        public PhysicalQuantity RthjaT2 { get; set; }
        public PhysicalQuantity RthjaT3 { get; set; }
        public PhysicalQuantity RthjaT4 { get; set; }
        public PhysicalQuantity RthjaT5 { get; set; }
        public PhysicalQuantity RthjaT6 { get; set; }
    }
}
