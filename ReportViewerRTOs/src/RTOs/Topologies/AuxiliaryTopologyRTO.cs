/*
 * Marks the Auxiliary topology, declaring no members of its own and only passing
 * Topology.Auxiliary to the TopologyRTO base.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class AuxiliaryTopologyRTO : TopologyRTO
    {
        public AuxiliaryTopologyRTO() : base(Topology.Auxiliary) { }
    }
}
