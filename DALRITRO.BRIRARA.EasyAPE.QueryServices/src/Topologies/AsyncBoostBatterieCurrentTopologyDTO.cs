/*
 * Holds the schematic values for the AsyncBoostBatterieCurrent topology: the same set as the buck
 * current DTO plus D2Vf, D2R and D2Crt. Every PhysicalQuantity starts at zero in a fixed unit
 * string, while the ProductInfo and its int channel number start at their type defaults. Setters
 * accept a quantity in any unit, so the initial units are not enforced.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class AsyncBoostBatterieCurrentTopologyDTO : TopologyDTO
    {

        /// <summary>
        /// Passing the enum value to the base records the topology, so callers need no argument.
        /// </summary>
        public AsyncBoostBatterieCurrentTopologyDTO()
            : base(Topology.AsyncBoostBatterieCurrent)
        {

        }

        #region Schematic

        public PhysicalQuantity LL { get; set; } = new PhysicalQuantity(0, "µH");

        public PhysicalQuantity LEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity CinC { get; set; } = new PhysicalQuantity(0, "µF");

        public PhysicalQuantity CinEsr { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity CoutC { get; set; } = new PhysicalQuantity(0, "µF");

        public PhysicalQuantity CoutEsr { get; set; } = new PhysicalQuantity(0, "mOhm");
        
        public PhysicalQuantity RthjaT1 { get; set; } = new PhysicalQuantity(0, "K/W");

        public ProductInfo T1 { get; set; } 
        
        public int T1ChannelNumber { get; set; }

        public PhysicalQuantity Fsw { get; set; } = new PhysicalQuantity(0, "kHz");

        public PhysicalQuantity Rswcs { get; set; } = new PhysicalQuantity(0, "mOhm");

        public PhysicalQuantity D1Vf { get; set; } = new PhysicalQuantity(0, "V");

        public PhysicalQuantity D1R { get; set; } = new PhysicalQuantity(0, "Ohm");

        public PhysicalQuantity D1Crt { get; set; } = new PhysicalQuantity(0, "nF");

        public PhysicalQuantity D2Vf { get; set; } = new PhysicalQuantity(0, "V");

        public PhysicalQuantity D2R { get; set; } = new PhysicalQuantity(0, "Ohm");

        public PhysicalQuantity D2Crt { get; set; } = new PhysicalQuantity(0, "nF");

        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");

        #endregion
    }    
}
