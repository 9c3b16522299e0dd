/*
 * Serializable settings object for Topology.SyncBuckCurrent. It holds two ProductInfo slots with
 * channel numbers and eleven PhysicalQuantity inputs, each at 0 in its unit until set. Its members
 * match SyncBoostCurrentTopologyDTO's, so the Topology value handed to the base is the only thing
 * that tells the two apart.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class SyncBuckCurrentTopologyDTO : TopologyDTO
    {
        public SyncBuckCurrentTopologyDTO() : base (Topology.SyncBuckCurrent)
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
        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");
        /// <summary>
        /// This is the one member that SyncBuckVoltageTopologyDTO lacks; it defaults to 0 mOhm.
        /// </summary>
        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");
    }
}
