/*
 * Tags a DTO as LcsExternalTransistor and adds Rthja, which starts at zero K/W, and Beta, which
 * starts at zero with an empty unit string.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class LcsExternalTransistorTopologyDTO : TopologyDTO
    {
        public LcsExternalTransistorTopologyDTO()
            : base(Topology.LcsExternalTransistor)
        {

        }

        public PhysicalQuantity Rthja { get; set; } = new PhysicalQuantity(0, "K/W");

        public PhysicalQuantity Beta { get; set; } = new PhysicalQuantity(0, "");
    }
}
