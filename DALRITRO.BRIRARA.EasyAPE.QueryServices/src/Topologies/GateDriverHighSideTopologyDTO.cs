/*
 * Holds the schematic values for the GateDriverHighSide topology: a single K/W value, ProductInfo
 * and channel number, then RGate, RNtc, BNtc and RshuntR starting at zero in Ohm, kOhm, K and
 * mOhm. MosfetInParallel is a single int that starts at 0.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class GateDriverHighSideTopologyDTO : TopologyDTO
    {
        public GateDriverHighSideTopologyDTO()
            : base(Topology.GateDriverHighSide)
        {

        }

        #region Schematic

        public PhysicalQuantity RthjaT1 { get; set; } = new PhysicalQuantity(0, "K/W");

        public ProductInfo T1 { get; set; } 
        
        public int T1ChannelNumber { get; set; }

        public PhysicalQuantity RGate { get; set; } = new PhysicalQuantity(0, "Ohm");

        public PhysicalQuantity RNtc { get; set; } = new PhysicalQuantity(0, "kOhm");

        public PhysicalQuantity BNtc { get; set; } = new PhysicalQuantity(0, "K");

        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");

        public int MosfetInParallel { get; set; }
    
        #endregion
    }
}
