/*
 * Holds a serializable set of PhysicalQuantity parameters plus one ProductInfo with its channel
 * number, and tags itself as Topology.AsyncBuckCurrent through the TopologyDTO constructor. Each
 * quantity starts at 0 in a fixed unit, so callers construct it with no arguments and then
 * overwrite the values they need.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class AsyncBuckCurrentTopologyDTO : TopologyDTO
    {
        /// <summary>
        /// The topology tag is fixed here rather than passed in, so an instance of this class can
        /// only report Topology.AsyncBuckCurrent to its base.
        /// </summary>
        public AsyncBuckCurrentTopologyDTO() : base(Topology.AsyncBuckCurrent)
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
        /// RshuntR is the member this class has beyond AsyncBuckVoltageTopologyDTO, and it defaults
        /// to 0 mOhm.
        /// </summary>
        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");

        /// <summary>
        /// T1 has no initializer, so it keeps the ProductInfo default until assigned, while
        /// T1ChannelNumber starts at 0.
        /// </summary>
        public ProductInfo T1 { get; set; }

        public int T1ChannelNumber { get; set; }

    }
}
