/*
 * Holds the schematic values for the CfgGateDriverDoubleHighSide topology, with the same
 * properties and initial units as the back-to-back common-drain DTO. That means paired K/W values,
 * ProductInfo and channel numbers, zero-valued Ohm, kOhm, K and mOhm quantities, and two int
 * parallel counts starting at 0.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class CfgGateDriverDoubleHighSideTopologyDTO : TopologyDTO
    {
        public CfgGateDriverDoubleHighSideTopologyDTO()
            : base(Topology.CfgGateDriverDoubleHighSide)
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
