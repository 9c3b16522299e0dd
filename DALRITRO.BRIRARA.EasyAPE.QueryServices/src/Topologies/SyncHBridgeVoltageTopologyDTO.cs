/*
 * Holds a serializable set of PhysicalQuantity parameters and four ProductInfo slots, T1 through
 * T4, each with a channel number, tagged Topology.SyncHBridgeVoltage through the TopologyDTO
 * constructor. It has the same members as SyncHBridgeCurrentTopologyDTO except RshuntR.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class SyncHBridgeVoltageTopologyDTO : TopologyDTO
    {
        /// <summary>
        /// A constant tag goes to the base, so this class always reports
        /// Topology.SyncHBridgeVoltage.
        /// </summary>
        public SyncHBridgeVoltageTopologyDTO() : base(Topology.SyncHBridgeVoltage)
        {
        }

        public PhysicalQuantity LL { get; set; } = new PhysicalQuantity(0, "µH");

        public PhysicalQuantity LEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity CinC { get; set; } = new PhysicalQuantity(0, "µF");

        public PhysicalQuantity CinEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity CoutC { get; set; } = new PhysicalQuantity(0, "µF");

        public PhysicalQuantity CoutEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity RthjaT1 { get; set; } = new PhysicalQuantity(0, "K/W");

        public PhysicalQuantity Fsw { get; set; } = new PhysicalQuantity(0, "kHz");

        public PhysicalQuantity Rswcs { get; set; } = new PhysicalQuantity(0, "mOhm");

        /// <summary>
        /// RthjaT2 through RthjaT4 repeat the K/W unit and 0 default of RthjaT1, giving one such
        /// value for each of the four ProductInfo slots.
        /// </summary>
        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");

        public PhysicalQuantity RthjaT3 { get; set; } = new PhysicalQuantity(0, "K/W");

        public PhysicalQuantity RthjaT4 { get; set; } = new PhysicalQuantity(0, "K/W");

        /// <summary>
        /// T1 to T4 keep the ProductInfo default until assigned, and each matching channel number
        /// starts at 0.
        /// </summary>
        public ProductInfo T1 { get; set; }

        public int T1ChannelNumber { get; set; }

        public ProductInfo T2 { get; set; }

        public int T2ChannelNumber { get; set; }

        public ProductInfo T3 { get; set; }

        public int T3ChannelNumber { get; set; }

        public ProductInfo T4 { get; set; }

        public int T4ChannelNumber { get; set; }
    }
}
