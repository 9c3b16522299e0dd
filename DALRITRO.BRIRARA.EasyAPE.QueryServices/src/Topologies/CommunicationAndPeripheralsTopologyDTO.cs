/*
 * Serializable TopologyDTO for Topology.CommunicationAndPeripherals; it adds no properties, so it
 * carries only the base's data.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    [Serializable]
    public class CommunicationAndPeripheralsTopologyDTO : TopologyDTO
    {
        public CommunicationAndPeripheralsTopologyDTO() : base(Topology.CommunicationAndPeripherals)
        {

        }
    }
}
