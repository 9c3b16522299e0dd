/*
 * Serializable settings object for Topology.SyncBoostVoltage, holding two ProductInfo slots with
 * channel numbers and ten PhysicalQuantity inputs that start at 0 in the units shown. It equals
 * SyncBoostCurrentTopologyDTO without RshuntR and has the same members as
 * SyncBuckVoltageTopologyDTO.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class SyncBoostVoltageTopologyDTO : TopologyDTO
    {
        public SyncBoostVoltageTopologyDTO() : base (Topology.SyncBoostVoltage)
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
        /// Starts at 0 K/W like RthjaT1; the T2 suffix ties it to the T2 slot.
        /// </summary>
        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");
    }
}
