/*
 * Serializable settings object for the Topology.AsyncBoostCurrent case. The constructor passes
 * that enum value to TopologyDTO. A ProductInfo plus a channel number names one part, and thirteen
 * PhysicalQuantity properties carry the numeric inputs, each starting at 0 in a fixed unit. The
 * class has no methods, so the code that fills and reads it decides which values are used.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class AsyncBoostCurrentTopologyDTO : TopologyDTO
    {
        public AsyncBoostCurrentTopologyDTO() : base (Topology.AsyncBoostCurrent)
        {

        }
        public ProductInfo T1 { get; set; }
        /// <summary>
        /// Plain int with no initializer, so it reads 0 until set.
        /// </summary>
        public int T1ChannelNumber { get; set; }

        /// <summary>
        /// Each default pairs 0 with the unit string written beside it, so a freshly built object
        /// already carries a unit for every quantity.
        /// </summary>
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
        /// This is the only member beyond those of AsyncBoostVoltageTopologyDTO; it starts at 0
        /// mOhm.
        /// </summary>
        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");
    }
}
