/*
 * Marks a topology as VoltageRegulator through the base constructor and adds no members of its
 * own.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class VoltageRegulatorTopologyRTO : TopologyRTO
    {
        public VoltageRegulatorTopologyRTO() : base(Topology.VoltageRegulator) { }
    }
}
