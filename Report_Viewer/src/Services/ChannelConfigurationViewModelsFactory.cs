/*
 * Builds the view models that edit one channel: load-mask view models over the channel's load
 * definition, and topology editor view models for each circuit topology the switch below knows.
 * Every topology factory runs the same three steps. GetTopology picks the channel's own topology
 * object when its kind matches the requested one, and otherwise a fresh blank DTO of the matching
 * class. GetTopologyType attaches a preview image looked up by name, and GetProductsOfCategorie
 * turns the topology's sub-products into ProductDataDTO entries. The constructor arguments are the
 * only state, and the Create methods can be called in any order and any number of times, each
 * returning a new view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.Dialogs;
using Report_Viewer.Calculation.ExtensionMethods;
using Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions;
using Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.Services
{
	/// <summary>
	/// One instance serves one channel: the channel definition, load definition and image
	/// dictionary fixed at construction decide what every Create method hands out, so another
	/// channel needs another factory instance.
	/// </summary>
	public class ChannelConfigurationViewModelsFactory
    {
        private readonly CalculationPresetDTO calculationPreset;
        /// <summary>
        /// Passed unchanged to every view model this factory creates, load masks and topology
        /// editors alike.
        /// </summary>
        private readonly ICalculationQueryService _calculationQueryServiceInstance;
        /// <summary>
        /// GetTopology reads its Topology property on every topology factory call, so that property
        /// must not be null. Its enum kind decides which single editor kind receives the channel's
        /// real topology data; all other kinds get blank DTOs.
        /// </summary>
        private readonly ChannelDefinitionDTO channelDefinition;
        /// <summary>
        /// Handed only to the topology editors; the load-mask view models are built without it.
        /// </summary>
        private readonly IDialogUtility dialogUtility;
        /// <summary>
        /// Maps keys of the form "&lt;Topology enum name&gt;_PreviewImage" to image bytes;
        /// GetTopologyType reads it on each topology factory call and never writes to it.
        /// </summary>
        private Dictionary<string, byte[]> _topologyImageDict;
	    /// <summary>
	    /// The same load definition object is passed to every load-mask view model this factory
	    /// creates, so all of them refer to one shared instance.
	    /// </summary>
	    private readonly LoadDefinitionDTO _channelLoadDefinition;

        /// <summary>
        /// Only stores its arguments, with no checks. A null channel definition or image dictionary
        /// therefore shows up only when a topology factory first runs, as a NullReferenceException.
        /// </summary>
        public ChannelConfigurationViewModelsFactory(IDialogUtility dialogUtility, ICalculationQueryService queryServiceInstance, CalculationPresetDTO calculationPreset,  ChannelDefinitionDTO channelDefinition, string calculationPresetId,  Dictionary<string, byte[]> topologyImageDict, LoadDefinitionDTO channelLoadDefinition)
		{
		    _topologyImageDict = topologyImageDict;
		    _channelLoadDefinition = channelLoadDefinition;
		    this.dialogUtility = dialogUtility;
            this.calculationPreset = calculationPreset;
		    this.channelDefinition = channelDefinition;
            _calculationQueryServiceInstance = queryServiceInstance;
		}

		/// <summary>
		/// Each load-mask factory follows this pattern: the query service, the shared load
		/// definition, null for the third constructor argument, and the caller's read-only flag.
		/// The flag is the only per-call input, so two calls with the same flag yield two separate
		/// view models over the same load definition.
		/// </summary>
		public OhmicLoadMaskViewModel CreateOhmicLoadMaskViewModel(bool isReadOnly)
		{
			return new OhmicLoadMaskViewModel(_calculationQueryServiceInstance, _channelLoadDefinition,null, isReadOnly);
		}

        public BulbLoadMaskViewModel CreateBulbLoadMaskViewModel(bool isReadOnly)
        {
            // This and the other load kinds below differ from the ohmic factory only in the
            // view-model class; none of them looks at the channel's topology.
            return new BulbLoadMaskViewModel(_calculationQueryServiceInstance, _channelLoadDefinition, null, isReadOnly);
        }

        public MotorLoadMaskViewModel CreateMotorLoadMaskViewModel(bool isReadOnly)
        {
            return new MotorLoadMaskViewModel(_calculationQueryServiceInstance, _channelLoadDefinition, null, isReadOnly);
        }

        public RelaisLoadMaskViewModel CreateRelaisLoadMaskViewModel(bool isReadOnly)
        {
            return new RelaisLoadMaskViewModel(_calculationQueryServiceInstance, _channelLoadDefinition, null, isReadOnly);
        }

        public LedLoadMaskViewModel CreateLedLoadMaskViewModel(bool isReadOnly)
        {
            return new LedLoadMaskViewModel(_calculationQueryServiceInstance, _channelLoadDefinition, null, isReadOnly);
        }

        public ElectronicLoadMaskViewModel CreateElectronicLoadMaskViewModel(bool isReadOnly)
        {
            return new ElectronicLoadMaskViewModel(_calculationQueryServiceInstance, _channelLoadDefinition, null, isReadOnly);
        }

        public SupplyLoadMaskViewModel CreateSupplyLoadMaskViewModel(bool isReadOnly)
        {
            return new SupplyLoadMaskViewModel(_calculationQueryServiceInstance, _channelLoadDefinition, null, isReadOnly);
        }

        public CommunicationLoadMaskViewModel CreateCommunicationLoadMaskViewModel(bool isReadOnly)
        {
            return new CommunicationLoadMaskViewModel(_calculationQueryServiceInstance, _channelLoadDefinition, null, isReadOnly);
        }


		/// <summary>
		/// The generic editor takes the TopologyDTO without a cast, so it accepts whichever object
		/// GetTopology returns. For HighSide that is the channel's own topology when the channel is
		/// HighSide, and a new empty HighSideTopologyDTO otherwise.
		/// </summary>
		internal DefaultTopologyEditorViewModel CreateHighSideEditorViewModel()
		{
			// GetTopology has to run before GetProductsOfCategorie because its result feeds that
			// call, so the product list always describes the same object the editor receives.
			var topology = GetTopology(Topology.HighSide);
			// The type DTO is built fresh on every call and carries only the preview image; for
			// example, Topology.HighSide looks up the key "HighSide_PreviewImage".
			var type = GetTopologyType(Topology.HighSide);
            return new DefaultTopologyEditorViewModel(dialogUtility, _calculationQueryServiceInstance, topology, type, GetProductsOfCategorie(topology));
		}

		internal DefaultTopologyEditorViewModel CreateLowSideEditorViewModel()
		{
			var topology = GetTopology(Topology.LowSide);
			var type = GetTopologyType(Topology.LowSide);
			return new DefaultTopologyEditorViewModel(dialogUtility, _calculationQueryServiceInstance, topology, type, GetProductsOfCategorie(topology));
		}

		internal DefaultTopologyEditorViewModel CreateCommunicationAndPeripheralsEditorViewModel()
		{
			var topology = GetTopology(Topology.CommunicationAndPeripherals);
			var type = GetTopologyType(Topology.CommunicationAndPeripherals);
			return new DefaultTopologyEditorViewModel(dialogUtility, _calculationQueryServiceInstance, topology, type, GetProductsOfCategorie(topology));
		}

		internal DefaultTopologyEditorViewModel CreateAuxiliaryEditorViewModel()
		{
			var topology = GetTopology(Topology.Auxiliary);
			var type = GetTopologyType(Topology.Auxiliary);
			return new DefaultTopologyEditorViewModel(dialogUtility, _calculationQueryServiceInstance, topology, type, GetProductsOfCategorie(topology));
		}

		internal HalfBridgeEditorViewModel CreateHalfBridgeViewModel()
		{
			var topology = GetTopology(Topology.HalfBridge);
			var type = GetTopologyType(Topology.HalfBridge);
			// The specialised editors need the concrete DTO class, hence the cast. It holds when
			// GetTopology builds a blank HalfBridgeTopologyDTO. When GetTopology returns the
			// channel's stored topology, it holds only if that object's class matches its
			// HalfBridge enum value; otherwise an InvalidCastException is thrown here.
			return new HalfBridgeEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (HalfBridgeTopologyDTO)topology, type, GetProductsOfCategorie(topology));
		}

		internal FullBridgeEditorViewModel CreateFullBridgeViewModel()
        {
            var topology = GetTopology(Topology.FullBridge);
            var type = GetTopologyType(Topology.FullBridge);
            // Example: a channel whose topology is FullBridge gets its stored DTO, with that DTO's
            // sub-products listed. If the channel is HalfBridge instead, this editor receives a
            // new FullBridgeTopologyDTO and its product list comes from that blank object.
            return new FullBridgeEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (FullBridgeTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal ThreePhaseBridgeEditorViewModel CreateThreePhaseBridgeViewModel()
        {
            var topology = GetTopology(Topology.ThreePhaseBridge);
            var type = GetTopologyType(Topology.ThreePhaseBridge);
            return new ThreePhaseBridgeEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (ThreePhaseBridgeTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal AsyncBoostVoltageEditorViewModel CreateAsyncBoostVoltageViewModel()
        {
            var topology = GetTopology(Topology.AsyncBoostVoltage);
            var type = GetTopologyType(Topology.AsyncBoostVoltage);
            // Voltage and current variants of one converter are separate enum values with separate
            // DTO classes, editors and image keys. AsyncBoostVoltage and AsyncBoostCurrent
            // therefore never receive the same topology object.
            return new AsyncBoostVoltageEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (AsyncBoostVoltageTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal AsyncBoostCurrentEditorViewModel CreateAsyncBoostCurrentViewModel()
        {
            var topology = GetTopology(Topology.AsyncBoostCurrent);
            var type = GetTopologyType(Topology.AsyncBoostCurrent);
            return new AsyncBoostCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (AsyncBoostCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal SyncBoostVoltageEditorViewModel CreateSyncBoostVoltageViewModel()
        {
            var topology = GetTopology(Topology.SyncBoostVoltage);
            var type = GetTopologyType(Topology.SyncBoostVoltage);
            return new SyncBoostVoltageEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (SyncBoostVoltageTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }
        internal SyncBoostCurrentEditorViewModel CreateSyncBoostCurrentViewModel()
        {
            // Both lookups must use the same enum value: the first picks the data object and the
            // second the preview image, and nothing else ties the two together.
            var topology = GetTopology(Topology.SyncBoostCurrent);
            var type = GetTopologyType(Topology.SyncBoostCurrent);
            return new SyncBoostCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (SyncBoostCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal AsyncBuckVoltageEditorViewModel CreateAsyncBuckVoltageViewModel()
        {
            var topology = GetTopology(Topology.AsyncBuckVoltage);
            var type = GetTopologyType(Topology.AsyncBuckVoltage);
            return new AsyncBuckVoltageEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (AsyncBuckVoltageTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal AsyncBuckCurrentEditorViewModel CreateAsyncBuckCurrentViewModel()
        {
            var topology = GetTopology(Topology.AsyncBuckCurrent);
            var type = GetTopologyType(Topology.AsyncBuckCurrent);
            return new AsyncBuckCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (AsyncBuckCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal SyncBuckVoltageEditorViewModel CreateSyncBuckVoltageViewModel()
        {
            var topology = GetTopology(Topology.SyncBuckVoltage);
            var type = GetTopologyType(Topology.SyncBuckVoltage);
            return new SyncBuckVoltageEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (SyncBuckVoltageTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal SyncBuckCurrentEditorViewModel CreateSyncBuckCurrentViewModel()
        {
            var topology = GetTopology(Topology.SyncBuckCurrent);
            var type = GetTopologyType(Topology.SyncBuckCurrent);
            return new SyncBuckCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (SyncBuckCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal AsyncSepicVoltageEditorViewModel CreateAsyncSepicVoltageViewModel()
        {
            var topology = GetTopology(Topology.AsyncSepicVoltage);
            var type = GetTopologyType(Topology.AsyncSepicVoltage);
            return new AsyncSepicVoltageEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (AsyncSepicVoltageTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal AsyncSepicCurrentEditorViewModel CreateAsyncSepicCurrentViewModel()
        {
            var topology = GetTopology(Topology.AsyncSepicCurrent);
            var type = GetTopologyType(Topology.AsyncSepicCurrent);
            return new AsyncSepicCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (AsyncSepicCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal SyncSepicVoltageEditorViewModel CreateSyncSepicVoltageViewModel()
        {
            var topology = GetTopology(Topology.SyncSepicVoltage);
            var type = GetTopologyType(Topology.SyncSepicVoltage);
            return new SyncSepicVoltageEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (SyncSepicVoltageTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal SyncSepicCurrentEditorViewModel CreateSyncSepicCurrentViewModel()
        {
            var topology = GetTopology(Topology.SyncSepicCurrent);
            var type = GetTopologyType(Topology.SyncSepicCurrent);
            return new SyncSepicCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (SyncSepicCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal AsyncFlybackCurrentEditorViewModel CreateAsyncFlybackCurrentViewModel()
        {
            var topology = GetTopology(Topology.AsyncFlybackCurrent);
            var type = GetTopologyType(Topology.AsyncFlybackCurrent);
            return new AsyncFlybackCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (AsyncFlybackCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal SyncFlybackCurrentEditorViewModel CreateSyncFlybackCurrentViewModel()
        {
            var topology = GetTopology(Topology.SyncFlybackCurrent);
            var type = GetTopologyType(Topology.SyncFlybackCurrent);
            return new SyncFlybackCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (SyncFlybackCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal AsyncBoostBatterieCurrentEditorViewModel CreateAsyncBoostBatterieCurrentViewModel()
        {
            // The image key is built from the enum member name exactly as spelled, so the
            // dictionary entry must read "AsyncBoostBatterieCurrent_PreviewImage" for a preview to
            // appear.
            var topology = GetTopology(Topology.AsyncBoostBatterieCurrent);
            var type = GetTopologyType(Topology.AsyncBoostBatterieCurrent);
            return new AsyncBoostBatterieCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (AsyncBoostBatterieCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal SyncBoostBatterieCurrentEditorViewModel CreateSyncBoostBatterieCurrentViewModel()
        {
            var topology = GetTopology(Topology.SyncBoostBatterieCurrent);
            var type = GetTopologyType(Topology.SyncBoostBatterieCurrent);
            return new SyncBoostBatterieCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (SyncBoostBatterieCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal AsyncBatterieBuckCurrentEditorViewModel CreateAsyncBatterieBuckCurrentViewModel()
        {
            var topology = GetTopology(Topology.AsyncBatterieBuckCurrent);
            var type = GetTopologyType(Topology.AsyncBatterieBuckCurrent);
            return new AsyncBatterieBuckCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (AsyncBatterieBuckCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal SyncHBridgeVoltageEditorViewModel CreateSyncHBridgeVoltageViewModel()
        {
            var topology = GetTopology(Topology.SyncHBridgeVoltage);
            var type = GetTopologyType(Topology.SyncHBridgeVoltage);
            return new SyncHBridgeVoltageEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (SyncHBridgeVoltageTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal SyncHBridgeCurrentEditorViewModel CreateSyncHBridgeCurrentViewModel()
        {
            var topology = GetTopology(Topology.SyncHBridgeCurrent);
            var type = GetTopologyType(Topology.SyncHBridgeCurrent);
            return new SyncHBridgeCurrentEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (SyncHBridgeCurrentTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        /// <summary>
        /// Like HighSide, the Lcs high-side and low-side kinds and the plain voltage regulator
        /// reuse the generic editor. The external-transistor and power-offloading kinds below each
        /// get their own editor class and cast.
        /// </summary>
        internal DefaultTopologyEditorViewModel CreateLcsHighSideViewModel()
        {
            var topology = GetTopology(Topology.LcsHighSide);
            var type = GetTopologyType(Topology.LcsHighSide);
            return new DefaultTopologyEditorViewModel(dialogUtility, _calculationQueryServiceInstance, topology, type, GetProductsOfCategorie(topology));

        }

        internal DefaultTopologyEditorViewModel CreateLcsLowSideViewModel()
        {
            var topology = GetTopology(Topology.LcsLowSide);
            var type = GetTopologyType(Topology.LcsLowSide);
            return new DefaultTopologyEditorViewModel(dialogUtility, _calculationQueryServiceInstance, topology, type, GetProductsOfCategorie(topology));
        }

        internal DefaultTopologyEditorViewModel CreateVoltageRegulatorViewModel()
        {
            var topology = GetTopology(Topology.VoltageRegulator);
            var type = GetTopologyType(Topology.VoltageRegulator);
            return new DefaultTopologyEditorViewModel(dialogUtility, _calculationQueryServiceInstance, topology, type, GetProductsOfCategorie(topology));
        }

        internal LcsExternalTransistorEditorViewModel CreateLcsExternalTransistorViewModel()
        {
            var topology = GetTopology(Topology.LcsExternalTransistor);
            var type = GetTopologyType(Topology.LcsExternalTransistor);
            return new LcsExternalTransistorEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (LcsExternalTransistorTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal LcsHighSidePowerOffloadingEditorViewModel CreateLcsHighSidePowerOffloadingViewModel()
        {
            var topology = GetTopology(Topology.LcsHighSidePowerOffloading);
            var type = GetTopologyType(Topology.LcsHighSidePowerOffloading);
            // Example: on a channel whose topology is LcsHighSide, CreateLcsHighSideViewModel gets
            // the stored object, while this factory gets a blank
            // LcsHighSidePowerOffloadingTopologyDTO, because the match compares exact enum values.
            return new LcsHighSidePowerOffloadingEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (LcsHighSidePowerOffloadingTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal VoltageRegulatorExternalTransistorEditorViewModel CreateVoltageRegulatorExternalTransistorViewModel()
        {
            var topology = GetTopology(Topology.VoltageRegulatorExternalTransistor);
            var type = GetTopologyType(Topology.VoltageRegulatorExternalTransistor);
            return new VoltageRegulatorExternalTransistorEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (VoltageRegulatorExternalTransistorTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

		internal CascadedBridgeEditorViewModel CreateCascadedBridgeViewModel()
		{
			var topology = GetTopology(Topology.CascadedBridge);
			var type = GetTopologyType(Topology.CascadedBridge);
			return new CascadedBridgeEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (CascadedBridgeTopologyDTO)topology, type, GetProductsOfCategorie(topology));
		}

		internal GateDriverB2BCommonSourceEditorViewModel CreateGateDriverB2BViewModel()
        {
            // The preview-image key follows the enum value, not this method's name:
            // "GateDriverBackToBackCommonSource_PreviewImage".
            var topology = GetTopology(Topology.GateDriverBackToBackCommonSource);
            var type = GetTopologyType(Topology.GateDriverBackToBackCommonSource);
            return new GateDriverB2BCommonSourceEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (GateDriverBackToBackCommonSourceTopologyDTO)topology, type, GetProductsOfCategorie(topology));

        }

        internal GateDriverHighSideEditorViewModel CreateGateDriverHighSideViewModel()
        {
            var topology = GetTopology(Topology.GateDriverHighSide);
            var type = GetTopologyType(Topology.GateDriverHighSide);
            return new GateDriverHighSideEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (GateDriverHighSideTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal CfgGateDriverDoubleHighSideEditorViewModel CreateCfgGateDriverDoubleHighSideViewModel()
        {
            var topology = GetTopology(Topology.CfgGateDriverDoubleHighSide);
            var type = GetTopologyType(Topology.CfgGateDriverDoubleHighSide);
            return new CfgGateDriverDoubleHighSideEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (CfgGateDriverDoubleHighSideTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

        internal CfgGateDriverBackToBackCommonDrainEditorViewModel CreateCfgGateDriverBackToBackCommonDrainViewModel()
        {
            var topology = GetTopology(Topology.CfgGateDriverBackToBackCommonDrain);
            var type = GetTopologyType(Topology.CfgGateDriverBackToBackCommonDrain);
            return new CfgGateDriverBackToBackCommonDrainEditorViewModel(dialogUtility, _calculationQueryServiceInstance, (CfgGateDriverBackToBackCommonDrainTopologyDTO)topology, type, GetProductsOfCategorie(topology));
        }

		/// <summary>
		/// Builds a new TopologyTypeDTO and sets only PreviewImage, read from the dictionary under
		/// "&lt;enum name&gt;_PreviewImage". For a defined member, enum ToString gives the member
		/// name, so Topology.SyncBuckVoltage becomes "SyncBuckVoltage_PreviewImage". When the key
		/// is missing, the property keeps its default and no error is raised.
		/// </summary>
		private TopologyTypeDTO GetTopologyType(Topology topology)
		{
			var result = new TopologyTypeDTO();
			// ContainsKey guards the indexer, which would throw KeyNotFoundException for a missing
			// key. The key string is built twice, and both spellings must stay identical.
			if (_topologyImageDict.ContainsKey($"{topology.ToString()}_PreviewImage"))
			{
				result.PreviewImage = _topologyImageDict[$"{topology.ToString()}_PreviewImage"];
			}
			return result;
		}

		/// <summary>
		/// Takes the topology's sub-products as returned by the GetSubProducts extension and builds
		/// a new list in the same order, with one ProductDataDTO per entry keeping its product info
		/// and channel number. The list is rebuilt on every call, so no two editors receive the
		/// same list.
		/// </summary>
		private List<ProductDataDTO> GetProductsOfCategorie(TopologyDTO topology)
		{
			return topology
				.GetSubProducts()
                .Select(x=>new ProductDataDTO(x.ProductInfo,x.ChannelNumber))
                .ToList();
		}

        /// <summary>
        /// Returns the channel's own topology object, not a copy, when its enum kind equals the
        /// requested one, so changes made to that object are visible through channelDefinition.
        /// Every other kind gets a new default-constructed DTO of the matching class, so per
        /// factory only editors of the channel's kind see its real data.
        /// </summary>
        private TopologyDTO GetTopology(Topology topology)
        {
            // The match check runs before the switch, so the channel's stored topology is returned
            // even for an enum value the switch does not list.
            if (channelDefinition.Topology.Topology == topology)
            {
                return channelDefinition.Topology;
            }
            else
            {
                switch (topology)
                {
                    // None maps to the plain base TopologyDTO instead of throwing.
                    case Topology.None:
                        return new TopologyDTO();
                    case Topology.Auxiliary:
                        return new AuxiliaryTopologyDTO();
                    case Topology.CommunicationAndPeripherals:
                        return new CommunicationAndPeripheralsTopologyDTO();
                    case Topology.HighSide:
                        return new HighSideTopologyDTO();
                    case Topology.LowSide:
                        return new LowSideTopologyDTO();
                    case Topology.HalfBridge:
                        return new HalfBridgeTopologyDTO();
                    case Topology.FullBridge:
                        return new FullBridgeTopologyDTO();
                    case Topology.ThreePhaseBridge:
                        return new ThreePhaseBridgeTopologyDTO();
                    case Topology.AsyncBoostCurrent:
                        return new AsyncBoostCurrentTopologyDTO();
                    case Topology.AsyncBoostVoltage:
                        return new AsyncBoostVoltageTopologyDTO();
                    case Topology.SyncBoostCurrent:
                        return new SyncBoostCurrentTopologyDTO();
                    case Topology.SyncBoostVoltage:
                        return new SyncBoostVoltageTopologyDTO();
                    case Topology.SyncBuckVoltage:
                        return new SyncBuckVoltageTopologyDTO();
                    case Topology.SyncBuckCurrent:
                        return new SyncBuckCurrentTopologyDTO();
                    case Topology.AsyncBuckVoltage:
                        return new AsyncBuckVoltageTopologyDTO();
                    case Topology.AsyncBuckCurrent:
                        return new AsyncBuckCurrentTopologyDTO();
                    case Topology.AsyncSepicVoltage:
                        return new AsyncSepicVoltageTopologyDTO();
                    case Topology.AsyncSepicCurrent:
                        return new AsyncSepicCurrentTopologyDTO();
                    case Topology.SyncSepicVoltage:
                        return new SyncSepicVoltageTopologyDTO();
                    case Topology.SyncSepicCurrent:
                        return new SyncSepicCurrentTopologyDTO();
                    case Topology.AsyncBatterieBuckCurrent:
                        return new AsyncBatterieBuckCurrentTopologyDTO();
                    case Topology.AsyncFlybackCurrent:
                        return new AsyncFlybackCurrentTopologyDTO();
                    case Topology.SyncFlybackCurrent:
                        return new SyncFlybackCurrentTopologyDTO();
                    case Topology.AsyncBoostBatterieCurrent:
                        return new AsyncBoostBatterieCurrentTopologyDTO();
                    case Topology.SyncBoostBatterieCurrent:
                        return new SyncBoostBatterieCurrentTopologyDTO();
                    case Topology.SyncHBridgeVoltage:
                        return new SyncHBridgeVoltageTopologyDTO();
                    case Topology.SyncHBridgeCurrent:
                        return new SyncHBridgeCurrentTopologyDTO();
                    case Topology.LcsHighSide:
                        return new LcsHighSideTopologyDTO();
                    case Topology.LcsLowSide:
                        return new LcsLowSideTopologyDTO();
                    case Topology.LcsExternalTransistor:
                        return new LcsExternalTransistorTopologyDTO();
                    case Topology.LcsHighSidePowerOffloading:
                        return new LcsHighSidePowerOffloadingTopologyDTO();
                    case Topology.VoltageRegulator:
                        return new VoltageRegulatorTopologyDTO();
                    case Topology.VoltageRegulatorExternalTransistor:
                        return new VoltageRegulatorExternalTransistorTopologyDTO();
					case Topology.CascadedBridge:
						return new CascadedBridgeTopologyDTO();
					case Topology.GateDriverHighSide:
                        return new GateDriverHighSideTopologyDTO();
                    case Topology.GateDriverBackToBackCommonSource:
                        return new GateDriverBackToBackCommonSourceTopologyDTO();
                    case Topology.CfgGateDriverDoubleHighSide:
                        return new CfgGateDriverDoubleHighSideTopologyDTO();
                    case Topology.CfgGateDriverBackToBackCommonDrain:
                        return new CfgGateDriverBackToBackCommonDrainTopologyDTO();
                    default:
                        // Any enum value without a case here throws ArgumentOutOfRangeException
                        // with the parameter name and value, but only when the channel's own
                        // topology is of a different kind.
                        throw new ArgumentOutOfRangeException(nameof(topology), topology, null);
                }
            }

        }
    }
}
