/*
 * Serializable settings object for Topology.SyncBoostCurrent. It holds two ProductInfo slots with
 * channel numbers and eleven PhysicalQuantity inputs, each starting at 0 in the unit shown. Its
 * member set is the same as SyncBuckCurrentTopologyDTO's; only the Topology value passed to the
 * base differs.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class SyncBoostCurrentTopologyDTO : TopologyDTO
    {
        public SyncBoostCurrentTopologyDTO() : base (Topology.SyncBoostCurrent)
        {

        }
        public ProductInfo T1 { get; set; }
        public int T1ChannelNumber { get; set; }
        /// <summary>
        /// T2 and RthjaT2 set the synchronous classes apart from the asynchronous ones, which carry
        /// D1 values instead.
        /// </summary>
        public ProductInfo T2 { get; set; }
        public int T2ChannelNumber { get; set; }
        public PhysicalQuantity LL { get; set; } = new PhysicalQuantity(0, "µH");
        public PhysicalQuantity LEsr { get; set; } = new PhysicalQuantity(0, "mOhm");
        public PhysicalQuantity CinC { get; set; } = new PhysicalQuantity(0, "µF");
        public PhysicalQuantity CinEsr { get; set; } = new PhysicalQuantity(0, "mOhm");
        public PhysicalQuantity CoutC { get; set; } = new PhysicalQuantity(0, "µF");
        public PhysicalQuantity CoutEsr { get; set; } = new PhysicalQuantity(0, "mOhm");
        public PhysicalQuantity RthjaT1 { get; set; } = new PhysicalQuantity(0, "K/W");
        public PhysicalQuantity Fsw { get; set; } = new PhysicalQuantity(0, "kHz");
        public PhysicalQuantity Rswcs { get; set; } = new PhysicalQuantity(0, "mOhm");
        public PhysicalQuantity RthjaT2 { get; set; } = new PhysicalQuantity(0, "K/W");
        /// <summary>
        /// Present in the Current variants and absent from the matching Voltage ones; it starts at
        /// 0 mOhm.
        /// </summary>
        public PhysicalQuantity RshuntR { get; set; } = new PhysicalQuantity(0, "mOhm");
    }
}
