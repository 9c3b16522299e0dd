using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;

namespace ReportViewerRTOs.RTOs.Topologies
{
    /// <summary>
    /// <para>RTO describing the CommunicationAndPeripherals topology</para>
    /// </summary>
    [Serializable, ProtoContract]
    public class CommunicationAndPeripheralsTopologyRTO : TopologyRTO
    {
        /// <summary>
        /// <para>Initializes a new instance of the <see cref="CommunicationAndPeripheralsTopologyRTO" /> class</para>
        /// </summary>
        public CommunicationAndPeripheralsTopologyRTO()
            : base(Topology.CommunicationAndPeripherals)
        {
        }
    }
}
