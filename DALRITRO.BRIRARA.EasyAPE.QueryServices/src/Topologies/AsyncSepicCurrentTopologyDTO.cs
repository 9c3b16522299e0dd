/*
 * Holds a serializable set of PhysicalQuantity parameters plus one ProductInfo with its channel
 * number, tagged Topology.AsyncSepicCurrent through the TopologyDTO constructor. Besides the input
 * and output capacitor pairs it has a third pair, CSepicC and CSepicEsr, and as a current variant
 * it also carries RshuntR.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class AsyncSepicCurrentTopologyDTO : TopologyDTO
    {
        /// <summary>
        /// The base gets a constant tag, so every instance reports Topology.AsyncSepicCurrent.
        /// </summary>
        public AsyncSepicCurrentTopologyDTO() : base(Topology.AsyncSepicCurrent)
        {
        }
        public PhysicalQuantity LL { get; set; } = new PhysicalQuantity(0, "µH");

        public PhysicalQuantity LEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity CinC { get; set; } = new PhysicalQuantity(0, "µF");

        public PhysicalQuantity CinEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity CoutC { get; set; } = new PhysicalQuantity(0, "µF");

        public PhysicalQuantity CoutEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        /// <summary>
        /// CSepicC and CSepicEsr follow the same capacitance-plus-ESR pattern as CinC/CinEsr and
        /// CoutC/CoutEsr, defaulting to 0 µF and 0 mOhm.
        /// </summary>
        public PhysicalQuantity CSepicC { get; set; } = new PhysicalQuantity(0, "µF");

        public PhysicalQuantity CSepicEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity RthjaT1 { get; set; } = new PhysicalQuantity(0, "K/W");

        public PhysicalQuantity Fsw { get; set; } = new PhysicalQuantity(0, "kHz");

        public PhysicalQuantity Rswcs { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity D1Vf { get; set; } = new PhysicalQuantity(0, "V");

        public PhysicalQuantity D1R { get; set; } = new PhysicalQuantity(0, "Ohm");

        public PhysicalQuantity D1Crt { get; set; } = new PhysicalQuantity(0, "nF");

        /// <summary>
        /// RshuntR defaults to 0 mOhm; it is the one member that AsyncSepicVoltageTopologyDTO
        /// lacks.
        /// </summary>
        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");

        /// <summary>
        /// T1 has no initializer and keeps the ProductInfo default until set; T1ChannelNumber
        /// starts at 0.
        /// </summary>
        public ProductInfo T1 { get; set; }

        public int T1ChannelNumber { get; set; }
    }
}
