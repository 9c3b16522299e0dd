/*
 * Serializable settings object for Topology.HalfBridge, with two ProductInfo slots, their channel
 * numbers and two K/W values matched by suffix. It is the two-slot subset of
 * FullBridgeTopologyDTO.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class HalfBridgeTopologyDTO : TopologyDTO
    {
        public HalfBridgeTopologyDTO() : base(Topology.HalfBridge)
        {

        }
        public ProductInfo T1 { get; set; }
        public int T1ChannelNumber { get; set; }
        public ProductInfo T2 { get; set; }
        public int T2ChannelNumber { get; set; }
        /// <summary>
        /// Both start at 0 K/W until set.
        /// </summary>
        public PhysicalQuantity RthjaT1 { get; set; } = new PhysicalQuantity(0, "K/W");
        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");

    }
}
