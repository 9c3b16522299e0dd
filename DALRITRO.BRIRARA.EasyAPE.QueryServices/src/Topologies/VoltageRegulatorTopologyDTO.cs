/*
 * Tags a topology DTO as VoltageRegulator through the base constructor and adds no schematic
 * properties of its own.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class VoltageRegulatorTopologyDTO : TopologyDTO
    {
        public VoltageRegulatorTopologyDTO()
            : base(Topology.VoltageRegulator)
        {

        }
    }
}
