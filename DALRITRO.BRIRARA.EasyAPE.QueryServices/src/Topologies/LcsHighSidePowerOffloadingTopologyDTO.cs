/*
 * Tags a DTO as LcsHighSidePowerOffloading and adds Rps1 and Rps2, which start at zero Ohm, and
 * Rdson, which starts at zero mOhm.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class LcsHighSidePowerOffloadingTopologyDTO : TopologyDTO
    {
        public LcsHighSidePowerOffloadingTopologyDTO()
            : base(Topology.LcsHighSidePowerOffloading)
        {

        }

        public PhysicalQuantity Rps1 { get; set; } = new PhysicalQuantity(0, "Ohm");

        public PhysicalQuantity Rps2 { get; set; } = new PhysicalQuantity(0, "Ohm");

        public PhysicalQuantity Rdson { get; set; } = new PhysicalQuantity(0, "mOhm");
    }
}
