/*
 * Holds the schematic values for the CascadedBridge topology, with the same properties and initial
 * units as the AsyncBatterieBuckCurrent DTO. Each PhysicalQuantity starts at zero in units such as
 * µH, µF, mOhm, K/W or kHz, while the ProductInfo and int channel number start at type defaults.
 * The base is tagged with Topology.CascadedBridge.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class CascadedBridgeTopologyDTO : TopologyDTO
    {
        public CascadedBridgeTopologyDTO()
            : base(Topology.CascadedBridge)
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

        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");

        #endregion
    }
}
