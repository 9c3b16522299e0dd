/*
 * Holds a serializable set of PhysicalQuantity parameters plus one ProductInfo with its channel
 * number, tagged Topology.AsyncFlybackCurrent through the TopologyDTO constructor. Beyond the buck
 * current members it adds LTurnsRatioN, and like the other current variants it carries RshuntR.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class AsyncFlybackCurrentTopologyDTO : TopologyDTO
    {
        /// <summary>
        /// The base receives a constant tag, so this class cannot stand for any other topology.
        /// </summary>
        public AsyncFlybackCurrentTopologyDTO() : base(Topology.AsyncFlybackCurrent)
        {
        }

        public PhysicalQuantity LL { get; set; } = new PhysicalQuantity(0, "µH");

        public PhysicalQuantity LEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        /// <summary>
        /// The unit string "1" marks LTurnsRatioN as a plain ratio, unlike its neighbours, which
        /// carry physical units such as µH or mOhm; it starts at 0.
        /// </summary>
        public PhysicalQuantity LTurnsRatioN { get; set; } = new PhysicalQuantity(0, "1");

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
        /// RshuntR starts at 0 mOhm and is the member that the voltage-tagged classes in this
        /// folder do not have.
        /// </summary>
        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");

        /// <summary>
        /// T1 keeps the ProductInfo default until assigned; T1ChannelNumber defaults to 0.
        /// </summary>
        public ProductInfo T1 { get; set; }

        public int T1ChannelNumber { get; set; }


    }
}
