/*
 * Holds a serializable set of PhysicalQuantity parameters plus one ProductInfo with its channel
 * number, tagged Topology.AsyncBuckVoltage through the TopologyDTO constructor. It has the same
 * members as AsyncBuckCurrentTopologyDTO except RshuntR.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class AsyncBuckVoltageTopologyDTO : TopologyDTO
    {
        /// <summary>
        /// The tag passed to the base is constant, so every instance of this class reports
        /// Topology.AsyncBuckVoltage.
        /// </summary>
        public AsyncBuckVoltageTopologyDTO() : base(Topology.AsyncBuckVoltage)
        {
        }

        /// <summary>
        /// Each initializer pairs the 0 value with a unit string, so LL is read in µH and every ESR
        /// quantity in mOhm even before a caller sets a value.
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
        /// T1 has no initializer and holds the ProductInfo default until set; T1ChannelNumber
        /// starts at 0.
        /// </summary>
        public ProductInfo T1 { get; set; }

        public int T1ChannelNumber { get; set; }


    }
}
