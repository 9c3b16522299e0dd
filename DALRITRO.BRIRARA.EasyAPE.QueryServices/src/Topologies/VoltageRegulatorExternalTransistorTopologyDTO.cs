/*
 * Tags a DTO as VoltageRegulatorExternalTransistor. It adds Rthja, which starts at zero K/W, and
 * Beta, which starts at zero with an empty unit string.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class VoltageRegulatorExternalTransistorTopologyDTO : TopologyDTO
    {
        public VoltageRegulatorExternalTransistorTopologyDTO()
            : base(Topology.VoltageRegulatorExternalTransistor)
        {

        }

        /// <summary>
        /// Npn and Pnp are independent flags that both start false, and nothing here stops both
        /// from being set.
        /// </summary>
        public bool Npn { get; set; }

        public bool Pnp { get; set; }

        public PhysicalQuantity Rthja { get; set; } = new PhysicalQuantity(0, "K/W");

        public PhysicalQuantity Beta { get; set; } = new PhysicalQuantity(0, ""); 
    }
}
