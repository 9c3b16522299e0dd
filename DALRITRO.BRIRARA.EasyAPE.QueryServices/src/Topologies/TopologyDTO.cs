/*
 * Base DTO that carries a Topology enum value and a string Id. Its XmlInclude attributes register
 * the listed subclasses, so XmlSerializer can write and read them through a TopologyDTO-typed
 * reference.
 */
using System;
using System.Xml.Serialization;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies
{
    // XmlSerializer throws when it meets a derived instance that is not registered through
    // XmlInclude. Each new subclass sent as a TopologyDTO therefore needs its own attribute line
    // here.
    [Serializable]
    [XmlInclude(typeof(HighSideTopologyDTO))]
    [XmlInclude(typeof (LowSideTopologyDTO))]
    [XmlInclude(typeof(AuxiliaryTopologyDTO))]
    [XmlInclude(typeof(CommunicationAndPeripheralsTopologyDTO))]
    [XmlInclude(typeof(HalfBridgeTopologyDTO))]
    [XmlInclude(typeof(FullBridgeTopologyDTO))]
    [XmlInclude(typeof(ThreePhaseBridgeTopologyDTO))]
    [XmlInclude(typeof(AsyncBoostCurrentTopologyDTO))]
    [XmlInclude(typeof(AsyncBoostVoltageTopologyDTO))]
    [XmlInclude(typeof(SyncBoostCurrentTopologyDTO))]
    [XmlInclude(typeof(SyncBoostVoltageTopologyDTO))]
    [XmlInclude(typeof(AsyncBuckCurrentTopologyDTO))]
    [XmlInclude(typeof(AsyncBuckVoltageTopologyDTO))]
    [XmlInclude(typeof(SyncBuckCurrentTopologyDTO))]
    [XmlInclude(typeof(SyncBuckVoltageTopologyDTO))]
    [XmlInclude(typeof(AsyncSepicCurrentTopologyDTO))]
    [XmlInclude(typeof(AsyncSepicVoltageTopologyDTO))]
    [XmlInclude(typeof(SyncSepicCurrentTopologyDTO))]
    [XmlInclude(typeof(SyncSepicVoltageTopologyDTO))]
    [XmlInclude(typeof(AsyncBatterieBuckCurrentTopologyDTO))]
    [XmlInclude(typeof(AsyncFlybackCurrentTopologyDTO))]
    [XmlInclude(typeof(SyncFlybackCurrentTopologyDTO))]
    [XmlInclude(typeof(AsyncBoostBatterieCurrentTopologyDTO))]
    [XmlInclude(typeof(SyncBoostBatterieCurrentTopologyDTO))]
    [XmlInclude(typeof(SyncHBridgeVoltageTopologyDTO))]
    [XmlInclude(typeof(SyncHBridgeCurrentTopologyDTO))]
    [XmlInclude(typeof(LcsHighSideTopologyDTO))]
    [XmlInclude(typeof(LcsLowSideTopologyDTO))]
    [XmlInclude(typeof(LcsExternalTransistorTopologyDTO))]
    [XmlInclude(typeof(LcsHighSidePowerOffloadingTopologyDTO))]
    [XmlInclude(typeof(VoltageRegulatorTopologyDTO))]
    [XmlInclude(typeof(VoltageRegulatorExternalTransistorTopologyDTO))]
    [XmlInclude(typeof(CascadedBridgeTopologyDTO))]
    [XmlInclude(typeof(GateDriverBackToBackCommonSourceTopologyDTO))]
    [XmlInclude(typeof(GateDriverHighSideTopologyDTO))]
    [XmlInclude(typeof(CfgGateDriverDoubleHighSideTopologyDTO))]
    public class TopologyDTO
    {
        // XmlSerializer needs a public parameterless constructor. Declaring the Topology
        // constructor removes the implicit one, so this one must stay.
        public TopologyDTO()
        {
        }

        public Topology Topology { get; set; }
        public string Id { get; set; }

        // Sets only Topology. Id stays null until it is assigned separately.
        public TopologyDTO(Topology topology)
        {
            Topology = topology;
        }
    }
}
