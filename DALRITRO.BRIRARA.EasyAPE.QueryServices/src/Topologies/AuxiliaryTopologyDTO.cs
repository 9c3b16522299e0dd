/*
 * Serializable TopologyDTO for Topology.Auxiliary that adds no properties, so it carries only what
 * the base holds.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class AuxiliaryTopologyDTO : TopologyDTO
    {
        public AuxiliaryTopologyDTO() : base(Topology.Auxiliary)
        {

        }
    }
}
