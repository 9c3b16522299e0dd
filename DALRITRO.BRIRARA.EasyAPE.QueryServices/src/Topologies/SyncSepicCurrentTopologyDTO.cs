/*
 * Serializable settings object for Topology.SyncSepicCurrent. It holds two ProductInfo slots with
 * channel numbers and thirteen PhysicalQuantity inputs, each at 0 in the unit shown. It has every
 * member of SyncBuckCurrentTopologyDTO plus CSepicC and CSepicEsr.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class SyncSepicCurrentTopologyDTO : TopologyDTO
    {
        public SyncSepicCurrentTopologyDTO() : base (Topology.SyncSepicCurrent)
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
        /// <summary>
        /// CSepicC and CSepicEsr follow the same µF and mOhm pattern as the Cin and Cout pairs, and
        /// they appear only in the two Sepic classes.
        /// </summary>
        public PhysicalQuantity CSepicC { get; set; } = new PhysicalQuantity(0, "µF");
        public PhysicalQuantity CSepicEsr { get; set; } = new PhysicalQuantity(0, "mOhm");
        public PhysicalQuantity RthjaT1 { get; set; } = new PhysicalQuantity(0, "K/W");
        public PhysicalQuantity Fsw { get; set; } = new PhysicalQuantity(0, "kHz");
        public PhysicalQuantity Rswcs { get; set; } = new PhysicalQuantity(0, "mOhm");
        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");
        /// <summary>
        /// Starts at 0 mOhm; the Voltage variant of this class lacks it.
        /// </summary>
        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");
    }
}
