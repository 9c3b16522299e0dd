/*
 * Holds the external-transistor settings of a voltage regulator topology (polarity flags, thermal
 * resistance and a unitless Beta) for protobuf-net, stamping the base with
 * VoltageRegulatorExternalTransistor.
 */
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using System;

namespace ReportViewerRTOs.RTOs.Topologies
{
    [Serializable]
    [ProtoContract]
    public class VoltageRegulatorExternalTransistorTopologyRTO : TopologyRTO
    {
        public VoltageRegulatorExternalTransistorTopologyRTO() : base(Topology.VoltageRegulatorExternalTransistor) { }

        /// <summary>
        /// Npn and Pnp are independent flags; nothing here keeps them exclusive, so both or neither
        /// may be set.
        /// </summary>
        [ProtoMember(1)]
        public bool Npn { get; set; }

        [ProtoMember(2)]
        public bool Pnp { get; set; }

        [ProtoMember(3)]
        public PhysicalQuantityRTO Rthja { get; set; } = new PhysicalQuantityRTO(0, "K/W");

        [ProtoMember(4)]
        public PhysicalQuantityRTO Beta { get; set; } = new PhysicalQuantityRTO(0, "");
    }
}
