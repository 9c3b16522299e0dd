/*
 * Holds a serializable set of PhysicalQuantity parameters and two ProductInfo slots with channel
 * numbers, tagged Topology.SyncBoostBatterieCurrent through the TopologyDTO constructor. Compared
 * with the single-slot current variants, it adds RthjaT2 together with T2 and T2ChannelNumber, and
 * it still carries the D1 quantities and RshuntR.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class SyncBoostBatterieCurrentTopologyDTO : TopologyDTO
    {
        /// <summary>
        /// A constant tag is passed to the base, so every instance reports
        /// Topology.SyncBoostBatterieCurrent.
        /// </summary>
        public SyncBoostBatterieCurrentTopologyDTO() : base(Topology.SyncBoostBatterieCurrent)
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

        public PhysicalQuantity D1Vf { get; set; } = new PhysicalQuantity(0, "V");

        public PhysicalQuantity D1R { get; set; } = new PhysicalQuantity(0, "Ohm");

        public PhysicalQuantity D1Crt { get; set; } = new PhysicalQuantity(0, "nF");

        /// <summary>
        /// RthjaT2 uses the same K/W unit and 0 default as RthjaT1.
        /// </summary>
        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");

        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");

        /// <summary>
        /// T1 and T2 have no initializers and hold the ProductInfo default until set, while both
        /// channel numbers start at 0.
        /// </summary>
        public ProductInfo T1 { get; set; }

        public int T1ChannelNumber { get; set; }

        public ProductInfo T2 { get; set; }

        public int T2ChannelNumber { get; set; }
    }
}
