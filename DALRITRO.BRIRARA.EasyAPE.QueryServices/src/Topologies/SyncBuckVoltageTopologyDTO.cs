/*
 * Serializable settings object for Topology.SyncBuckVoltage, with two ProductInfo slots, their
 * channel numbers and ten PhysicalQuantity inputs starting at 0 in the units shown. It is
 * SyncBuckCurrentTopologyDTO without RshuntR and matches SyncBoostVoltageTopologyDTO member for
 * member.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class SyncBuckVoltageTopologyDTO : TopologyDTO
    {
        public SyncBuckVoltageTopologyDTO() : base (Topology.SyncBuckVoltage)
        {

        }
        public ProductInfo T1 { get; set; }
        public int T1ChannelNumber { get; set; }
        public ProductInfo T2 { get; set; }
        public int T2ChannelNumber { get; set; }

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
        /// Declared after Fsw and Rswcs rather than beside RthjaT1; it starts at 0 K/W.
        /// </summary>
        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");
    }
}
