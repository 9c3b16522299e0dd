/*
 * Holds a serializable set of PhysicalQuantity parameters plus one ProductInfo with its channel
 * number, tagged Topology.AsyncSepicVoltage through the TopologyDTO constructor. It matches
 * AsyncSepicCurrentTopologyDTO member for member except that it has no RshuntR.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class AsyncSepicVoltageTopologyDTO : TopologyDTO
    {
        /// <summary>
        /// The tag handed to the base is a constant, so this class always reports
        /// Topology.AsyncSepicVoltage.
        /// </summary>
        public AsyncSepicVoltageTopologyDTO() : base(Topology.AsyncSepicVoltage)
        {
        }

        public PhysicalQuantity LL { get; set; } = new PhysicalQuantity(0, "µH");

        public PhysicalQuantity LEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity CinC { get; set; } = new PhysicalQuantity(0, "µF");

        public PhysicalQuantity CinEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity CoutC { get; set; } = new PhysicalQuantity(0, "µF");

        public PhysicalQuantity CoutEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        /// <summary>
        /// The extra CSepicC/CSepicEsr pair uses the same units as the other capacitor pairs, µF
        /// and mOhm, and both start at 0.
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
        /// T1 stays at the ProductInfo default until a caller assigns it; T1ChannelNumber defaults
        /// to 0.
        /// </summary>
        public ProductInfo T1 { get; set; }

        public int T1ChannelNumber { get; set; }
    }
}
