/*
 * Serializable settings object for the Topology.AsyncBoostVoltage case. It holds one ProductInfo
 * with its channel number and twelve PhysicalQuantity inputs that start at 0 in the units given
 * here. Its members match AsyncBoostCurrentTopologyDTO's except that it has no RshuntR.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class AsyncBoostVoltageTopologyDTO : TopologyDTO
    {
        /// <summary>
        /// Passing the enum value to the base is all the constructor does; the property
        /// initializers supply every other default.
        /// </summary>
        public AsyncBoostVoltageTopologyDTO() : base (Topology.AsyncBoostVoltage)
        {

        }
        public ProductInfo T1 { get; set; }
        public int T1ChannelNumber { get; set; }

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
        /// D1Vf, D1R and D1Crt appear only in the two asynchronous classes, which in turn have no
        /// T2 or RthjaT2.
        /// </summary>
        public PhysicalQuantity D1Vf { get; set; } = new PhysicalQuantity(0, "V");
        public PhysicalQuantity D1R { get; set; } = new PhysicalQuantity(0, "Ohm");
        public PhysicalQuantity D1Crt { get; set; } = new PhysicalQuantity(0, "nF");
    }
}
