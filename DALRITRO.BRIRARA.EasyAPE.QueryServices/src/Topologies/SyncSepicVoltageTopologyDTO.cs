/*
 * Serializable settings object for Topology.SyncSepicVoltage. It has two ProductInfo slots with
 * channel numbers and twelve PhysicalQuantity inputs that start at 0 in the units shown. It is
 * SyncSepicCurrentTopologyDTO without RshuntR, or SyncBuckVoltageTopologyDTO plus the two CSepic
 * values.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class SyncSepicVoltageTopologyDTO : TopologyDTO
    {
        public SyncSepicVoltageTopologyDTO() : base (Topology.SyncSepicVoltage)
        {

        }
        public ProductInfo T1 { get; set; }
        public int T1ChannelNumber { get; set; }
        public ProductInfo T2 { get; set; }
        public int T2ChannelNumber { get; set; }

        public PhysicalQuantity LL { get; set; } = new PhysicalQuantity(0, "µH");
        public PhysicalQuantity LEsr { get; set; } = new PhysicalQuantity(0, "mOhm");
        public PhysicalQuantity CinC { get; set; } = new PhysicalQuantity(0, "µF");
        public PhysicalQuantity CinEsr { get; set; } = new PhysicalQuantity(0, "mOhm");
        public PhysicalQuantity CoutC { get; set; } = new PhysicalQuantity(0, "µF");
        public PhysicalQuantity CoutEsr { get; set; } = new PhysicalQuantity(0, "mOhm");
        /// <summary>
        /// These two are the members that set this class apart from SyncBuckVoltageTopologyDTO;
        /// both start at 0, in µF and mOhm.
        /// </summary>
        public PhysicalQuantity CSepicC { get; set; } = new PhysicalQuantity(0, "µF");
        public PhysicalQuantity CSepicEsr { get; set; } = new PhysicalQuantity(0, "mOhm");
        public PhysicalQuantity RthjaT1 { get; set; } = new PhysicalQuantity(0, "K/W");
        public PhysicalQuantity Fsw { get; set; } = new PhysicalQuantity(0, "kHz");
        public PhysicalQuantity Rswcs { get; set; } = new PhysicalQuantity(0, "mOhm");
        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");

    }
}
