/*
 * Serializable TopologyDTO for Topology.LowSide that adds no properties of its own.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class LowSideTopologyDTO : TopologyDTO
    {
        public LowSideTopologyDTO() : base(Topology.LowSide)
        {

        }
    }
}
