/*
 * Holds a serializable set of PhysicalQuantity parameters and two ProductInfo slots with channel
 * numbers, tagged Topology.SyncFlybackCurrent through the TopologyDTO constructor. It keeps the
 * LTurnsRatioN ratio of the asynchronous flyback class but has no D1 quantities, and instead adds
 * RthjaT2, T2 and T2ChannelNumber.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class SyncFlybackCurrentTopologyDTO : TopologyDTO
    {
        /// <summary>
        /// The base receives a constant tag, so this class can only represent
        /// Topology.SyncFlybackCurrent.
        /// </summary>
        public SyncFlybackCurrentTopologyDTO() : base(Topology.SyncFlybackCurrent)
        {
        }
        public PhysicalQuantity LL { get; set; } = new PhysicalQuantity(0, "µH");

        public PhysicalQuantity LEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        /// <summary>
        /// LTurnsRatioN carries the unit "1", so it is a dimensionless ratio; it starts at 0.
        /// </summary>
        public PhysicalQuantity LTurnsRatioN { get; set; } = new PhysicalQuantity(0, "1");

        public PhysicalQuantity CinC { get; set; } = new PhysicalQuantity(0, "µF");

        public PhysicalQuantity CinEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity CoutC { get; set; } = new PhysicalQuantity(0, "µF");

        public PhysicalQuantity CoutEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity RthjaT1 { get; set; } = new PhysicalQuantity(0, "K/W");

        public PhysicalQuantity Fsw { get; set; } = new PhysicalQuantity(0, "kHz");

        public PhysicalQuantity Rswcs { get; set; } = new PhysicalQuantity(0, "mOhm");

        /// <summary>
        /// RthjaT2 mirrors RthjaT1 with a 0 K/W default.
        /// </summary>
        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");

        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");

        /// <summary>
        /// Neither ProductInfo slot is initialized, so both keep their default until assigned; both
        /// channel numbers start at 0.
        /// </summary>
        public ProductInfo T1 { get; set; }

        public int T1ChannelNumber { get; set; }

        public ProductInfo T2 { get; set; }

        public int T2ChannelNumber { get; set; }
    }
}
