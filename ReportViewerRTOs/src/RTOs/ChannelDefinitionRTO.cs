using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.RTOs.LoadDefinitions;
using ReportViewerRTOs.RTOs.Topologies;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// Transport object for calculation channel definitions.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [XmlInclude(typeof(LoadDefinitionOhmicRTO))]
    [XmlInclude(typeof(LoadDefinitionBulbRTO))]
    [XmlInclude(typeof(LoadDefinitionLedRTO))]
    [XmlInclude(typeof(LoadDefinitionCommunicationRTO))]
    [XmlInclude(typeof(LoadDefinitionElectronicRTO))]
    [XmlInclude(typeof(LoadDefinitionMotorRTO))]
    [XmlInclude(typeof(LoadDefinitionRelaisRTO))]
    [XmlInclude(typeof(LoadDefinitionSupplyRTO))]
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
    [XmlInclude(typeof(CfgGateDriverBackToBackCommonDrainTopologyRTO))]
    [XmlInclude(typeof(CascadedBridgeTopologyRTO))]
    public class ChannelDefinitionRTO
    {
        /// <summary>
        /// Gets or sets the channel Number.
        /// </summary>
        /// <value>
        /// The channel number.
        /// </value>
        [ProtoMember(1)]
        public Int32 ChannelNumber { get; set; }
        /// <summary>
        /// Gets or sets the name of the channel.
        /// </summary>
        /// <value>
        /// The channel name.
        /// </value>
        [ProtoMember(2)]
        public string ChannelName { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        [ProtoMember(3)]
        public bool IsActive { get; set; }
        /// <summary>
        /// Gets or sets the remark.
        /// </summary>
        /// <value>
        /// The remark.
        /// </value>
        [ProtoMember(4)]
        public string Remark { get; set; }
        /// <summary>
        /// Gets or sets the channel wiring type.
        /// </summary>
        /// <value>
        /// The type of the channel wiring.
        /// </value>
        [ProtoMember(5)]
        public ChannelWiringType ChannelWiringType { get; set; }
        /// <summary>
        /// Gets or sets the topology.
        /// </summary>
        /// <value>
        /// The topology.
        /// </value>
        [ProtoMember(6)]
        public TopologyRTO Topology { get; set; }
        /// <summary>
        /// Gets or sets the load definition.
        /// </summary>
        /// <value>
        /// The load definition.
        /// </value>
        [ProtoMember(7)]
        public LoadDefinitionRTO LoadDefinition { get; set; }
        /// <summary>
        /// Gets or sets the channel type parameter.
        /// </summary>
        /// <value>
        /// The channel type parameter.
        /// </value>
        [ProtoMember(8)]
        public ChannelTypeParameterRTO ChannelTypeParameter { get; set; }

        /// <summary>
        /// Gets or sets the parallel primary channel number.
        /// </summary>
        /// <value>
        /// The parallel primary channel number.
        /// </value>
        [ProtoMember(9)]
        public int? ParallelPrimaryChannelNumber { get; set; }

        /// <summary>
        /// Gets or sets the additional load definitions for this channel definition.
        /// </summary>
        /// <value>
        /// The additional load definitions.
        /// </value>
        [ProtoMember(10)]
        public List<LoadDefinitionRTO> AdditionalLoadDefinitions { get; set; } = new System.Collections.Generic.List<LoadDefinitionRTO>();

        /// <summary>
        /// Gets or sets the secondary number.
        /// </summary>
        /// <value>
        /// The secondary number.
        /// </value>
        [ProtoMember(11)]
        public int SecondaryNumber { get; set; }
    }
}
