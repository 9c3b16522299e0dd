/*
 * Serializable TopologyDTO for Topology.LcsHighSide that adds no properties and carries only the
 * base's data.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class LcsHighSideTopologyDTO : TopologyDTO
    {
        public LcsHighSideTopologyDTO() : base(Topology.LcsHighSide)
        {

        }
    }
}
