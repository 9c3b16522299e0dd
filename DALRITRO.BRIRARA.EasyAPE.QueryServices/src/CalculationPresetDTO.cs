/*
 * Carries a named calculation preset: operating ranges, global variables, one load definition for
 * each of eight load kinds, and a list of topology settings. Every member except Id and Name
 * starts as a fresh default instance. A new preset is therefore fully populated before any value
 * is assigned. Each preset gets its own objects rather than sharing them with other presets.
 * Values set later by a caller or an object initializer replace these defaults, because property
 * initializers run before them.
 */
using System;
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalculationPresetDTO
    {
        public String Id { get; set; }
        public String Name { get; set; }
        public OperatingRangesDTO OperatingRanges { get; set; } = new OperatingRangesDTO();
        public GlobalVariablesDTO GlobalVariables { get; set; } = new GlobalVariablesDTO();

        /// <summary>
        /// Each load kind has its own typed property with a default definition. A new load kind
        /// needs its own property here to get a default.
        /// </summary>
        public LoadDefinitionBulbDTO LoadDefinitionBulb { get; set; } = new LoadDefinitionBulbDTO();
        public LoadDefinitionElectronicDTO LoadDefinitionElectronic { get; set; } = new LoadDefinitionElectronicDTO();
        public LoadDefinitionCommunicationDTO LoadDefinitionCommunication { get; set; } = new LoadDefinitionCommunicationDTO();
        public LoadDefinitionLedDTO LoadDefinitionLed { get; set; } = new LoadDefinitionLedDTO();
        public LoadDefinitionMotorDTO LoadDefinitionMotor { get; set; } = new LoadDefinitionMotorDTO();
        public LoadDefinitionOhmicDTO LoadDefinitionOhmic { get; set; } = new LoadDefinitionOhmicDTO();
        public LoadDefinitionRelaisDTO LoadDefinitionRelais { get; set; } = new LoadDefinitionRelaisDTO();
        public LoadDefinitionSupplyDTO LoadDefinitionSupply { get; set; } = new LoadDefinitionSupplyDTO();

        /// <summary>
        /// Starts with one default instance of each of 32 topology types, in this fixed order. A
        /// topology type not listed here has no default entry in a new preset. The property is
        /// typed as IList, so a caller may replace it with any list implementation.
        /// </summary>
        public IList<TopologyDTO> Topologies { get; set; } = new List<TopologyDTO>
        {
            new HighSideTopologyDTO(),
            new LowSideTopologyDTO(),
            new AuxiliaryTopologyDTO(),
            new CommunicationAndPeripheralsTopologyDTO(),
            new HalfBridgeTopologyDTO(),
            new FullBridgeTopologyDTO(),
            new ThreePhaseBridgeTopologyDTO(),
            new AsyncBoostVoltageTopologyDTO(),
            new AsyncBoostCurrentTopologyDTO(),
            new SyncBoostVoltageTopologyDTO(),
            new SyncBoostCurrentTopologyDTO(),
            new AsyncBuckVoltageTopologyDTO(),
            new AsyncBuckCurrentTopologyDTO(),
            new SyncBuckVoltageTopologyDTO(),
            new SyncBuckCurrentTopologyDTO(),
            new AsyncSepicVoltageTopologyDTO(),
            new AsyncSepicCurrentTopologyDTO(),
            new SyncSepicVoltageTopologyDTO(),
            new SyncSepicCurrentTopologyDTO(),
            new AsyncFlybackCurrentTopologyDTO(),
            new SyncFlybackCurrentTopologyDTO(),
            new AsyncBoostBatterieCurrentTopologyDTO(),
            new SyncBoostBatterieCurrentTopologyDTO(),
            new SyncHBridgeVoltageTopologyDTO(),
            new SyncHBridgeCurrentTopologyDTO(),
            new AsyncBatterieBuckCurrentTopologyDTO(),
            new LcsHighSideTopologyDTO(),
            new LcsLowSideTopologyDTO(),
            new LcsExternalTransistorTopologyDTO(),
            new VoltageRegulatorTopologyDTO(),
            new LcsHighSidePowerOffloadingTopologyDTO(),
            new VoltageRegulatorExternalTransistorTopologyDTO()
        };
    }
}
