/*
 * Serializable settings object for Topology.FullBridge. It has four ProductInfo slots, each paired
 * with a channel number, and four K/W values matched to them by suffix, each starting at 0. Unlike
 * the buck, boost and SEPIC classes, it has no µH, µF, mOhm or kHz values.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class FullBridgeTopologyDTO : TopologyDTO
    {
        public FullBridgeTopologyDTO() : base(Topology.FullBridge)
        {

        }
        /// <summary>
        /// The ProductInfo slots have no initializer, so each stays at its type's default until
        /// assigned, while the channel numbers start at 0.
        /// </summary>
        public ProductInfo T1 { get; set; }
        public int T1ChannelNumber { get; set; }
        public ProductInfo T2 { get; set; }
        public int T2ChannelNumber { get; set; }
        public ProductInfo T3 { get; set; }
        public int T3ChannelNumber { get; set; }
        public ProductInfo T4 { get; set; }
        public int T4ChannelNumber { get; set; }
        /// <summary>
        /// All four start at 0 K/W; RthjaT3 goes with T3, and so on by suffix.
        /// </summary>
        public PhysicalQuantity RthjaT1 { get; set; } = new PhysicalQuantity(0, "K/W");
        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");
        public PhysicalQuantity RthjaT3 { get; set; } = new PhysicalQuantity(0, "K/W");
        public PhysicalQuantity RthjaT4 { get; set; } = new PhysicalQuantity(0, "K/W");
    }
}
