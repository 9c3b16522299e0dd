/*
 * Holds the schematic values for the GateDriverBackToBackCommonSource topology. It has two sets of
 * K/W value, ProductInfo and channel number, plus RGate, RNtc, BNtc and RshuntR, each starting at
 * zero in Ohm, kOhm, K and mOhm. The two parallel counts are ints starting at 0.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class GateDriverBackToBackCommonSourceTopologyDTO : TopologyDTO
    {

        public GateDriverBackToBackCommonSourceTopologyDTO()
            : base(Topology.GateDriverBackToBackCommonSource)
        {

        }

        #region Schematic

        public PhysicalQuantity RthjaT1 { get; set; } = new PhysicalQuantity(0, "K/W");

        public ProductInfo T1 { get; set; } 
        
        public int T1ChannelNumber { get; set; }

        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");

        public ProductInfo T2 { get; set; } 
        
        public int T2ChannelNumber { get; set; }

        public PhysicalQuantity RGate { get; set; } = new PhysicalQuantity(0, "Ohm");

        public PhysicalQuantity RNtc { get; set; } = new PhysicalQuantity(0, "kOhm");

        public PhysicalQuantity BNtc { get; set; } = new PhysicalQuantity(0, "K");

        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");

        public int MosfetInParallelT1 { get; set; }

        public int MosfetInParallelT2 { get; set; }

        #endregion
    }
}
