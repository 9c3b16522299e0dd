/*
 * Forms the common base for every topology payload and registers its subclasses with three
 * serializers, so a value typed as TopologyRTO is written and read back as its concrete subclass.
 * Each subclass's parameterless constructor calls the one-argument constructor to record its
 * Topology kind. Id is the only protobuf member the base declares. A subclass's own fields travel
 * in a nested message chosen by its ProtoInclude tag.
 */
using ProtoBuf;
using ReportViewerRTOs.Structs;
using System;
using System.Xml.Serialization;
using ReportViewerRTOs.Enums;
using System.Runtime.Serialization;

namespace ReportViewerRTOs.RTOs.Topologies
{
    // The ProtoInclude tags 49 to 85 select the subclass on the protobuf wire. For example, a
    // CascadedBridgeTopologyRTO is written as field 85 wrapping its own fields 1 to 15, next to
    // the base Id in field 1. Existing tags must stay fixed, or stored data deserializes as the
    // wrong type. XmlInclude and KnownType let XmlSerializer and DataContractSerializer accept the
    // same subclasses behind a TopologyRTO reference. A new subclass has to be added to all three
    // lists, with an unused ProtoInclude tag.
    [Serializable]
    [ProtoContract]
    [ProtoInclude(49, typeof(HighSideTopologyRTO))]
    [ProtoInclude(50, typeof(LowSideTopologyRTO))]
    [ProtoInclude(51, typeof(AuxiliaryTopologyRTO))]
    [ProtoInclude(52, typeof(CommunicationAndPeripheralsTopologyRTO))]
    [ProtoInclude(53, typeof(HalfBridgeTopologyRTO))]
    [ProtoInclude(54, typeof(FullBridgeTopologyRTO))]
    [ProtoInclude(55, typeof(ThreePhaseBridgeTopologyRTO))]
    [ProtoInclude(56, typeof(AsyncBoostCurrentTopologyRTO))]
    [ProtoInclude(57, typeof(AsyncBoostVoltageTopologyRTO))]
    [ProtoInclude(58, typeof(SyncBoostCurrentTopologyRTO))]
    [ProtoInclude(59, typeof(SyncBoostVoltageTopologyRTO))]
    [ProtoInclude(60, typeof(AsyncBuckCurrentTopologyRTO))]
    [ProtoInclude(61, typeof(AsyncBuckVoltageTopologyRTO))]
    [ProtoInclude(62, typeof(SyncBuckCurrentTopologyRTO))]
    [ProtoInclude(63, typeof(SyncBuckVoltageTopologyRTO))]
    [ProtoInclude(64, typeof(AsyncSepicCurrentTopologyRTO))]
    [ProtoInclude(65, typeof(AsyncSepicVoltageTopologyRTO))]
    [ProtoInclude(66, typeof(SyncSepicCurrentTopologyRTO))]
    [ProtoInclude(67, typeof(SyncSepicVoltageTopologyRTO))]
    [ProtoInclude(68, typeof(AsyncBatterieBuckCurrentTopologyRTO))]
    [ProtoInclude(69, typeof(AsyncFlybackCurrentTopologyRTO))]
    [ProtoInclude(70, typeof(SyncFlybackCurrentTopologyRTO))]
    [ProtoInclude(71, typeof(AsyncBoostBatterieCurrentTopologyRTO))]
    [ProtoInclude(72, typeof(SyncBoostBatterieCurrentTopologyRTO))]
    [ProtoInclude(73, typeof(SyncHBridgeVoltageTopologyRTO))]
    [ProtoInclude(74, typeof(SyncHBridgeCurrentTopologyRTO))]
    [ProtoInclude(75, typeof(LcsHighSideTopologyRTO))]
    [ProtoInclude(76, typeof(LcsLowSideTopologyRTO))]
    [ProtoInclude(77, typeof(LcsExternalTransistorTopologyRTO))]
    [ProtoInclude(78, typeof(LcsHighSidePowerOffloadingTopologyRTO))]
    [ProtoInclude(79, typeof(VoltageRegulatorTopologyRTO))]
    [ProtoInclude(80, typeof(VoltageRegulatorExternalTransistorTopologyRTO))]
    [ProtoInclude(81, typeof(GateDriverHighSideTopologyRTO))]
    [ProtoInclude(82, typeof(CfgGateDriverDoubleHighSideTopologyRTO))]
    [ProtoInclude(83, typeof(GateDriverBackToBackCommonSourceTopologyRTO))]
    [ProtoInclude(84, typeof(CfgGateDriverBackToBackCommonDrainTopologyRTO))]
    [ProtoInclude(85, typeof(CascadedBridgeTopologyRTO))]
    [XmlInclude(typeof(HighSideTopologyRTO))]
    [XmlInclude(typeof(LowSideTopologyRTO))]
    [XmlInclude(typeof(AuxiliaryTopologyRTO))]
    [XmlInclude(typeof(CommunicationAndPeripheralsTopologyRTO))]
    [XmlInclude(typeof(HalfBridgeTopologyRTO))]
    [XmlInclude(typeof(FullBridgeTopologyRTO))]
    [XmlInclude(typeof(ThreePhaseBridgeTopologyRTO))]
    [XmlInclude(typeof(AsyncBoostCurrentTopologyRTO))]
    [XmlInclude(typeof(AsyncBoostVoltageTopologyRTO))]
    [XmlInclude(typeof(SyncBoostCurrentTopologyRTO))]
    [XmlInclude(typeof(SyncBoostVoltageTopologyRTO))]
    [XmlInclude(typeof(AsyncBuckCurrentTopologyRTO))]
    [XmlInclude(typeof(AsyncBuckVoltageTopologyRTO))]
    [XmlInclude(typeof(SyncBuckCurrentTopologyRTO))]
    [XmlInclude(typeof(SyncBuckVoltageTopologyRTO))]
    [XmlInclude(typeof(AsyncSepicCurrentTopologyRTO))]
    [XmlInclude(typeof(AsyncSepicVoltageTopologyRTO))]
    [XmlInclude(typeof(SyncSepicCurrentTopologyRTO))]
    [XmlInclude(typeof(SyncSepicVoltageTopologyRTO))]
    [XmlInclude(typeof(AsyncBatterieBuckCurrentTopologyRTO))]
    [XmlInclude(typeof(AsyncFlybackCurrentTopologyRTO))]
    [XmlInclude(typeof(SyncFlybackCurrentTopologyRTO))]
    [XmlInclude(typeof(AsyncBoostBatterieCurrentTopologyRTO))]
    [XmlInclude(typeof(SyncBoostBatterieCurrentTopologyRTO))]
    [XmlInclude(typeof(SyncHBridgeVoltageTopologyRTO))]
    [XmlInclude(typeof(SyncHBridgeCurrentTopologyRTO))]
    [XmlInclude(typeof(LcsHighSideTopologyRTO))]
    [XmlInclude(typeof(LcsLowSideTopologyRTO))]
    [XmlInclude(typeof(LcsExternalTransistorTopologyRTO))]
    [XmlInclude(typeof(LcsHighSidePowerOffloadingTopologyRTO))]
    [XmlInclude(typeof(VoltageRegulatorTopologyRTO))]
    [XmlInclude(typeof(VoltageRegulatorExternalTransistorTopologyRTO))]
    [XmlInclude(typeof(GateDriverHighSideTopologyRTO))]
    [XmlInclude(typeof(CfgGateDriverDoubleHighSideTopologyRTO))]
    [XmlInclude(typeof(GateDriverBackToBackCommonSourceTopologyRTO))]
    [XmlInclude(typeof(CfgGateDriverBackToBackCommonDrainTopologyRTO))]
    [XmlInclude(typeof(CascadedBridgeTopologyRTO))]
    [KnownType(typeof(HighSideTopologyRTO))]
    [KnownType(typeof(LowSideTopologyRTO))]
    [KnownType(typeof(AuxiliaryTopologyRTO))]
    [KnownType(typeof(CommunicationAndPeripheralsTopologyRTO))]
    [KnownType(typeof(HalfBridgeTopologyRTO))]
    [KnownType(typeof(FullBridgeTopologyRTO))]
    [KnownType(typeof(ThreePhaseBridgeTopologyRTO))]
    [KnownType(typeof(AsyncBoostCurrentTopologyRTO))]
    [KnownType(typeof(AsyncBoostVoltageTopologyRTO))]
    [KnownType(typeof(SyncBoostCurrentTopologyRTO))]
    [KnownType(typeof(SyncBoostVoltageTopologyRTO))]
    [KnownType(typeof(AsyncBuckCurrentTopologyRTO))]
    [KnownType(typeof(AsyncBuckVoltageTopologyRTO))]
    [KnownType(typeof(SyncBuckCurrentTopologyRTO))]
    [KnownType(typeof(SyncBuckVoltageTopologyRTO))]
    [KnownType(typeof(AsyncSepicCurrentTopologyRTO))]
    [KnownType(typeof(AsyncSepicVoltageTopologyRTO))]
    [KnownType(typeof(SyncSepicCurrentTopologyRTO))]
    [KnownType(typeof(SyncSepicVoltageTopologyRTO))]
    [KnownType(typeof(AsyncBatterieBuckCurrentTopologyRTO))]
    [KnownType(typeof(AsyncFlybackCurrentTopologyRTO))]
    [KnownType(typeof(SyncFlybackCurrentTopologyRTO))]
    [KnownType(typeof(AsyncBoostBatterieCurrentTopologyRTO))]
    [KnownType(typeof(SyncBoostBatterieCurrentTopologyRTO))]
    [KnownType(typeof(SyncHBridgeVoltageTopologyRTO))]
    [KnownType(typeof(SyncHBridgeCurrentTopologyRTO))]
    [KnownType(typeof(LcsHighSideTopologyRTO))]
    [KnownType(typeof(LcsLowSideTopologyRTO))]
    [KnownType(typeof(LcsExternalTransistorTopologyRTO))]
    [KnownType(typeof(LcsHighSidePowerOffloadingTopologyRTO))]
    [KnownType(typeof(VoltageRegulatorTopologyRTO))]
    [KnownType(typeof(VoltageRegulatorExternalTransistorTopologyRTO))]
    [KnownType(typeof(GateDriverHighSideTopologyRTO))]
    [KnownType(typeof(CfgGateDriverDoubleHighSideTopologyRTO))]
    [KnownType(typeof(GateDriverBackToBackCommonSourceTopologyRTO))]
    [KnownType(typeof(CfgGateDriverBackToBackCommonDrainTopologyRTO))]
    [KnownType(typeof(CascadedBridgeTopologyRTO))]
    public class TopologyRTO
    {
        // This constructor is available to serializers. Used on its own, it leaves Topology at the
        // enum's default value.
        public TopologyRTO()
        { }
        // Topology carries no ProtoMember, so protobuf-net does not write it. After a read, it
        // holds whatever the concrete subclass constructor set, for example CascadedBridge for a
        // CascadedBridgeTopologyRTO.
        public Topology Topology { get; set; }

        // Tag 1 belongs to the base message. Any new base member needs a tag outside 49 to 85 so
        // it does not collide with the ProtoInclude tags.
        [ProtoMember(1)]
        public string Id { get; set; }
        // Each subclass shown here calls this constructor from its parameterless constructor to
        // record its kind.
        public TopologyRTO(Topology topology)
        {
            Topology = topology;
        }
    }
}
