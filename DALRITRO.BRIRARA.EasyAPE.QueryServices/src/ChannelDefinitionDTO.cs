/*
 * Describes one channel of a product: its number, name, active flag, remark, wiring type,
 * topology, load definition and channel type parameters, plus an optional parallel primary channel
 * number. Topology and LoadDefinition are declared with their base types. The XmlInclude
 * attributes therefore name every concrete subclass XmlSerializer must know to write or read those
 * properties. Serializing an instance of an unlisted subclass fails.
 */
using System;
using System.Xml.Serialization;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    // Lists eight load definition types and 33 topology types. XmlSerializer marks each stored
    // instance with an xsi:type attribute naming its subclass, so reading restores the same
    // subclass. The order of the attributes has no effect.
    [Serializable]
    [XmlInclude(typeof(LoadDefinitionOhmicDTO))]
    [XmlInclude(typeof(LoadDefinitionBulbDTO))]
    [XmlInclude(typeof(LoadDefinitionLedDTO))]
    [XmlInclude(typeof(LoadDefinitionCommunicationDTO))]
    [XmlInclude(typeof(LoadDefinitionElectronicDTO))]
    [XmlInclude(typeof(LoadDefinitionMotorDTO))]
    [XmlInclude(typeof(LoadDefinitionRelaisDTO))]
    [XmlInclude(typeof(LoadDefinitionSupplyDTO))]
    [XmlInclude(typeof(HighSideTopologyDTO))]
    [XmlInclude(typeof(LowSideTopologyDTO))]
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
    public class ChannelDefinitionDTO
    {
       
        public int ChannelNumber { get; set; }
        public string ChannelName { get; set; }
        public bool IsActive { get; set; }
        public string Remark { get; set; }

        public ChannelWiringType ChannelWiringType { get; set; }

        /// <summary>
        /// At run time this holds a subclass instance whose type must appear in the XmlInclude list
        /// above.
        /// </summary>
        public TopologyDTO Topology { get; set; }

        public LoadDefinitionDTO LoadDefinition { get; set; }

        /// <summary>
        /// The SupportedTopologies list of this object is marked XmlIgnore, so it is not kept when
        /// the channel goes through XML.
        /// </summary>
        public ChannelTypeParameterDTO ChannelTypeParameter { get; set; }

        /// <summary>
        /// Nullable, so the absence of a parallel primary channel is null rather than a sentinel
        /// number.
        /// </summary>
        public int? ParallelPrimaryChannelNumber { get; set; }
    }

}
