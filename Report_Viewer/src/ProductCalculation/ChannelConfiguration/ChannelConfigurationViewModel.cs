/*
 * Backs a dialog that edits one channel definition: the user picks a topology from a combo box,
 * the matching topology editor is shown, and the load-definition tab for the channel's load type
 * is offered. The constructor builds one load mask view model per load type and one editor per
 * topology from the supplied factory, then assigns ChannelTypeParameter, whose setter fills the
 * topology list, selects a topology and, for driver channels, sets up the sub-product choices.
 * Remark and ChannelTypeParameter write straight into the ChannelDefinitionDTO passed in.
 * SaveLoadMaskData collects the result into LoadDefinition and Topology from the visible mask on
 * the selected tab and from the selected topology's editor. The OK button only closes the
 * workspace.
 */
using Report_Viewer.Calculation.ExtensionMethods;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.Datasources;
using DALDAREL.Gui.WPF.ViewModels;
using Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions;
using Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using TopologyType = DALRITRO.BRIRARA.EasyAPE.Common.Enums.Topology;
using DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using Report_Viewer.Calculation.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration
{
	public class ChannelConfigurationViewModel : WorkspaceViewModel
	{
		private readonly DALDAREL.Gui.WPF.Dialogs.IDialogUtility _dialogUtility;
		private readonly string _userId;
		private readonly IViewModelFactory _viewModelFactory;
		private ObservableCollection<ChannelTypeParameterDTO> _channelTypeParameters;
		/// <summary>
		/// This and the seven other load flags mark which load mask tabs count as available. The
		/// ...Visibility properties expose them to the view, and GetLoadDefinition and
		/// GetIndexOfValidLoadDefinition read them.
		/// </summary>
		private bool _communicationVisibility;
		private readonly ChannelDefinitionDTO _channelDefinition;
		private bool _bulbVisibility;
		private bool _motorVisibility;
		private bool _ohmicVisibility;
		private bool _relaisVisibility;
		private bool _ledVisibility;
		private bool _electronicVisibility;
		private bool _supplyVisibility;
		private RelayCommand _okCommand;
		private int _selectedLoadDefinitionTabIndex;
		/// <summary>
		/// UpdateTopologiesInComboBox treats a channel type with this name like a null channel
		/// type: both list every topology.
		/// </summary>
		private const string AllTopologiesString = "All ChannelTypes";
		private ViewModelBase _selectedTopologyView;
		/// <summary>
		/// Tab index of the channel's initial load type. It is set only when the constructor gets a
		/// non-None load definition and the channel already has a topology; otherwise it stays 0.
		/// </summary>
		public int InitialLoadlistItemIndex { get; }

		public ViewModelBase SelectedTopologyView
		{
			get { return _selectedTopologyView; }
			private set
			{
				_selectedTopologyView = value;
				OnPropertyChanged(nameof(SelectedTopologyView));
			}
		}

		/// <summary>
		/// Pairs each Topology value with its editor view model. GetTopology and
		/// SetTopologyViewModel look entries up with Single, so each value must appear exactly
		/// once.
		/// </summary>
		private IList<TopologyViewModel> _topologyViews;
		private ObservableCollection<DisplayNameViewModel> _channelTypeSupportedTopologies;
		/// <summary>
		/// Every known topology, read once in the constructor. The combo box list is rebuilt from
		/// it each time the channel type changes.
		/// </summary>
		private readonly IList<Topology> _allAvailableTopologies;
		private DisplayNameViewModel _selectedTopology;
		private Visibility _isNoDriverVisibility;
		private IList<SubProductDTO> _subProducts = new List<SubProductDTO>();
		private SubProductDTO _selectedSubProduct;
		private int _selectedSubProductChannel;

		public ChannelConfigurationViewModel(ChannelDefinitionDTO channelDefinition, Report_Viewer.Calculation.Services.ChannelConfigurationViewModelsFactory
			channelConfigurationViewModelsFactory,
			DALDAREL.Gui.WPF.Dialogs.IDialogUtility dialogUtility,
			IViewModelFactory viewModelFactory,
			bool isReadOnly,
			LoadDefinitionDTO channelDefinitionLoadDefinition)
		{
			// Set first, because each mask and each topology editor created below receives this
			// value.
			IsReadOnly = isReadOnly;

			// Only the flag for this channel's load type is set, so GetLoadDefinition reads from
			// that mask alone. None leaves every tab hidden, and an unknown value throws.
			switch (channelDefinitionLoadDefinition?.LoadType ?? LoadType.None)
			{
				case LoadType.None:
					break;
				case LoadType.Ohmic:
					_ohmicVisibility = true;
					break;
				case LoadType.Bulb:
					_bulbVisibility = true;
					break;
				case LoadType.Motor:
					_motorVisibility = true;
					break;
				case LoadType.Relais:
					_relaisVisibility = true;
					break;
				case LoadType.Led:
					_ledVisibility = true;
					break;
				case LoadType.Electronic:
					_electronicVisibility = true;
					break;
				case LoadType.Supply:
					_supplyVisibility = true;
					break;
				case LoadType.Communication:
					_communicationVisibility = true;
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}


			// All eight masks are created whatever the load type. The visibility flags then decide
			// which one GetLoadDefinition may read.
			OhmicLoadMaskViewModel = channelConfigurationViewModelsFactory.CreateOhmicLoadMaskViewModel(IsReadOnly);
			BulbLoadMaskViewModel = channelConfigurationViewModelsFactory.CreateBulbLoadMaskViewModel(IsReadOnly);
			MotorLoadMaskViewModel = channelConfigurationViewModelsFactory.CreateMotorLoadMaskViewModel(IsReadOnly);
			RelaisLoadMaskViewModel = channelConfigurationViewModelsFactory.CreateRelaisLoadMaskViewModel(IsReadOnly);
			LedLoadMaskViewModel = channelConfigurationViewModelsFactory.CreateLedLoadMaskViewModel(IsReadOnly);
			ElectronicLoadMaskViewModel = channelConfigurationViewModelsFactory.CreateElectronicLoadMaskViewModel(IsReadOnly);
			SupplyLoadMaskViewModel = channelConfigurationViewModelsFactory.CreateSupplyLoadMaskViewModel(IsReadOnly);
			CommunicationLoadMaskViewModel = channelConfigurationViewModelsFactory.CreateCommunicationLoadMaskViewModel(IsReadOnly);

			OhmicLoadMaskViewModel.IsReadOnly = isReadOnly;
			BulbLoadMaskViewModel.IsReadOnly = isReadOnly;
			MotorLoadMaskViewModel.IsReadOnly = isReadOnly;
			RelaisLoadMaskViewModel.IsReadOnly = isReadOnly;
			LedLoadMaskViewModel.IsReadOnly = isReadOnly;
			ElectronicLoadMaskViewModel.IsReadOnly = isReadOnly;
			SupplyLoadMaskViewModel.IsReadOnly = isReadOnly;
			CommunicationLoadMaskViewModel.IsReadOnly = isReadOnly;



			// GetTopology casts each editor to a concrete type chosen by the topology value. If
			// the factory returns an editor of another type for a value, that cast throws.
			TopologyViews = new List<TopologyViewModel>
			{

				new TopologyViewModel(TopologyType.HighSide,
					channelConfigurationViewModelsFactory.CreateHighSideEditorViewModel()),
				new TopologyViewModel(TopologyType.LowSide,
					channelConfigurationViewModelsFactory.CreateLowSideEditorViewModel()),
				new TopologyViewModel(TopologyType.Auxiliary,
						channelConfigurationViewModelsFactory.CreateAuxiliaryEditorViewModel()),
					new TopologyViewModel(TopologyType.CommunicationAndPeripherals,
					channelConfigurationViewModelsFactory.CreateCommunicationAndPeripheralsEditorViewModel()),
					new TopologyViewModel(TopologyType.HalfBridge,
					channelConfigurationViewModelsFactory.CreateHalfBridgeViewModel()),

					new TopologyViewModel(TopologyType.FullBridge,
					channelConfigurationViewModelsFactory.CreateFullBridgeViewModel()),

					new TopologyViewModel(TopologyType.ThreePhaseBridge,
					channelConfigurationViewModelsFactory.CreateThreePhaseBridgeViewModel()),


					new TopologyViewModel(TopologyType.AsyncBoostVoltage,
					channelConfigurationViewModelsFactory.CreateAsyncBoostVoltageViewModel()),

					new TopologyViewModel(TopologyType.AsyncBoostCurrent,
					channelConfigurationViewModelsFactory.CreateAsyncBoostCurrentViewModel()),

					new TopologyViewModel(TopologyType.SyncBoostVoltage,
					channelConfigurationViewModelsFactory.CreateSyncBoostVoltageViewModel()),

					new TopologyViewModel(TopologyType.SyncBoostCurrent,
					channelConfigurationViewModelsFactory.CreateSyncBoostCurrentViewModel()),

					new TopologyViewModel(TopologyType.AsyncBuckVoltage,
					channelConfigurationViewModelsFactory.CreateAsyncBuckVoltageViewModel()),

					new TopologyViewModel(TopologyType.AsyncBuckCurrent,
					channelConfigurationViewModelsFactory.CreateAsyncBuckCurrentViewModel()),

					new TopologyViewModel(TopologyType.SyncBuckVoltage,
					channelConfigurationViewModelsFactory.CreateSyncBuckVoltageViewModel()),

					new TopologyViewModel(TopologyType.SyncBuckCurrent,
					channelConfigurationViewModelsFactory.CreateSyncBuckCurrentViewModel()),
				
				new TopologyViewModel(TopologyType.AsyncSepicVoltage,
					channelConfigurationViewModelsFactory.CreateAsyncSepicVoltageViewModel()),

					new TopologyViewModel(TopologyType.AsyncSepicCurrent,
					channelConfigurationViewModelsFactory.CreateAsyncSepicCurrentViewModel()),

					new TopologyViewModel(TopologyType.SyncSepicVoltage,
					channelConfigurationViewModelsFactory.CreateSyncSepicVoltageViewModel()),

					new TopologyViewModel(TopologyType.SyncSepicCurrent,
					channelConfigurationViewModelsFactory.CreateSyncSepicCurrentViewModel()),


					new TopologyViewModel(TopologyType.AsyncBatterieBuckCurrent,
					channelConfigurationViewModelsFactory.CreateAsyncBatterieBuckCurrentViewModel()),


				new TopologyViewModel(TopologyType.SyncFlybackCurrent,
					channelConfigurationViewModelsFactory.CreateSyncFlybackCurrentViewModel()),
					new TopologyViewModel(TopologyType.AsyncFlybackCurrent,
					channelConfigurationViewModelsFactory.CreateAsyncFlybackCurrentViewModel()),

				new TopologyViewModel(TopologyType.SyncBoostBatterieCurrent,
					channelConfigurationViewModelsFactory.CreateSyncBoostBatterieCurrentViewModel()),
					new TopologyViewModel(TopologyType.AsyncBoostBatterieCurrent,
					channelConfigurationViewModelsFactory.CreateAsyncBoostBatterieCurrentViewModel()),

				new TopologyViewModel(TopologyType.SyncHBridgeVoltage,
					channelConfigurationViewModelsFactory.CreateSyncHBridgeVoltageViewModel()),
				new TopologyViewModel(TopologyType.SyncHBridgeCurrent,
					channelConfigurationViewModelsFactory.CreateSyncHBridgeCurrentViewModel()),

					new TopologyViewModel(TopologyType.LcsHighSide,
						channelConfigurationViewModelsFactory.CreateLcsHighSideViewModel()),
					new TopologyViewModel(TopologyType.LcsLowSide,
						channelConfigurationViewModelsFactory.CreateLcsLowSideViewModel()),

					new TopologyViewModel(TopologyType.VoltageRegulator,
						channelConfigurationViewModelsFactory.CreateVoltageRegulatorViewModel()),

					new TopologyViewModel(TopologyType.LcsExternalTransistor,
						channelConfigurationViewModelsFactory.CreateLcsExternalTransistorViewModel()),

					new TopologyViewModel(TopologyType.LcsHighSidePowerOffloading,
						channelConfigurationViewModelsFactory.CreateLcsHighSidePowerOffloadingViewModel()),
					new TopologyViewModel(TopologyType.VoltageRegulatorExternalTransistor,
						channelConfigurationViewModelsFactory.CreateVoltageRegulatorExternalTransistorViewModel()),

					new TopologyViewModel(TopologyType.CascadedBridge,
						channelConfigurationViewModelsFactory.CreateCascadedBridgeViewModel()),
					new TopologyViewModel(TopologyType.GateDriverBackToBackCommonSource,
						channelConfigurationViewModelsFactory.CreateGateDriverB2BViewModel()),
					new TopologyViewModel(TopologyType.GateDriverHighSide,
						channelConfigurationViewModelsFactory.CreateGateDriverHighSideViewModel()),
					new TopologyViewModel(TopologyType.CfgGateDriverDoubleHighSide,
						channelConfigurationViewModelsFactory.CreateCfgGateDriverDoubleHighSideViewModel()),
					new TopologyViewModel(TopologyType.CfgGateDriverBackToBackCommonDrain,
						channelConfigurationViewModelsFactory.CreateCfgGateDriverBackToBackCommonDrainViewModel()),

			};

			// Editors are created without the read-only setting, so it is pushed into each one
			// here.
			foreach (var viewModel in TopologyViews)
			{
				viewModel.TopologyView.IsReadOnly = isReadOnly;
			}

			// Must be filled before ChannelTypeParameter is assigned below, because that setter
			// builds the combo box list from it.
			_allAvailableTopologies = TopologyExtensions.GetAllTopologies();

			// Assigned before ChannelTypeParameter, because that setter writes into this object
			// and reads its Topology.
			_channelDefinition = channelDefinition;
			IsChannelTypeEnabled = false;

			// The selectable channel types hold only the channel's current parameter.
			_channelTypeParameters = new ObservableCollection<ChannelTypeParameterDTO>
			{
				channelDefinition.ChannelTypeParameter
			};

			// Runs the setter for its side effects. It fills ChannelTypeSupportedTopologies and
			// picks an initial SelectedTopology; no topology is selected yet, so one is always
			// chosen. For driver channels it also adds the sub-product placeholder. The parameter
			// must not be null, because the setter reads IsDriver.
			ChannelTypeParameter = channelDefinition.ChannelTypeParameter;

			_viewModelFactory = viewModelFactory;
			_dialogUtility = dialogUtility;
			// Restores the stored topology editor and load tab only when both a real load type and
			// a topology exist. Otherwise the tab index stays 0 and the editor is whatever the
			// combo box selection produced.
			if (null != channelDefinitionLoadDefinition && channelDefinitionLoadDefinition.LoadType != LoadType.None && channelDefinition.Topology != null)
			{
				SetTopologyViewModel(channelDefinition.Topology.Topology);

				// This class calls GetLoadDefinitionViewTabIndex in both directions: here it maps
				// a LoadType to a tab index, and in GetLoadDefinition it maps an index back to a
				// LoadType.
				var indexOfLoadDefinition = channelDefinitionLoadDefinition.LoadType.GetLoadDefinitionViewTabIndex();
				InitialLoadlistItemIndex = indexOfLoadDefinition;

				SwitchLoadTypeView(indexOfLoadDefinition);
			}

		}
		/// <summary>
		/// One button group with a single OK button, which is always enabled and runs OkCommand.
		/// </summary>
		public override List<ButtonGroupViewModel> GetButtonGroups()
		{
			return new List<ButtonGroupViewModel>
			{
				new ButtonGroupViewModel("Actions",new List<ButtonViewModel>
				{
					new ButtonViewModel(OkCommand, "/Report-Viewer;component/Resources/OK64.png", @"Assume configuration").SetAlwaysEnabled(),
				}),
			};
		}

		/// <summary>
		/// Does nothing when the topology is not in the combo box list, so the previous editor
		/// stays shown. Single throws if TopologyViews lacks the topology or holds it twice.
		/// </summary>
		private void SetTopologyViewModel(Topology selectedTopology)
		{
			if (ChannelTypeSupportedTopologies.Any(x => (Topology)x.ValueObject == selectedTopology))
			{
				SelectedTopologyView = TopologyViews.Single(x => x.Topology == selectedTopology).TopologyView;
			}
		}

		public LoadDefinitionDTO LoadDefinition { get; set; }

		public TopologyDTO Topology { get; set; }

		public bool IsChannelTypeEnabled { get; set; }

		public ChannelTypeParameterDTO ChannelTypeParameter
		{
			get
			{
				return _channelDefinition.ChannelTypeParameter;
			}
			// Writes through to the channel definition, rebuilds the topology list for the new
			// type and updates the driver-related visibility and sub-products. IsStandardChannel
			// is notified as well, because it is computed from IsDriver.
			set
			{

				_channelDefinition.ChannelTypeParameter = value;
				UpdateTopologiesInComboBox(value);
				SetIsDriverVisibility(value.IsDriver);
				OnPropertyChanged();
				OnPropertyChanged(nameof(IsStandardChannel));
			}
		}
		public ObservableCollection<ChannelTypeParameterDTO> ChannelTypeParameters
		{
			get { return _channelTypeParameters; }
			set
			{
				_channelTypeParameters = value;
				OnPropertyChanged();
			}
		}
		public ObservableCollection<DisplayNameViewModel> ChannelTypeSupportedTopologies
		{
			get { return _channelTypeSupportedTopologies; }
			private set
			{
				_channelTypeSupportedTopologies = value;
				OnPropertyChanged();
			}
		}

		public bool IsStandardChannel => !ChannelTypeParameter.IsDriver;

		public string Remark
		{
			get { return _channelDefinition.Remark; }
			set
			{
				_channelDefinition.Remark = value;
				OnPropertyChanged();
			}
		}

		#region Topology details view

		public IList<TopologyViewModel> TopologyViews
		{
			get { return _topologyViews; }
			private set
			{
				_topologyViews = value;
				OnPropertyChanged();
			}
		}

		public int SelectedLoadDefinitionTabIndex
		{
			get { return _selectedLoadDefinitionTabIndex; }
			set
			{
				_selectedLoadDefinitionTabIndex = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Any value whose ValueObject is not a Topology, including null, clears both the selection
		/// and the editor view. A Topology missing from the combo box list is kept as the
		/// selection, but the previous editor stays shown (see SetTopologyViewModel).
		/// </summary>
		public DisplayNameViewModel SelectedTopology
		{
			get { return _selectedTopology; }
			set
			{
				_selectedTopology = value;
				if (value?.ValueObject is Topology)
				{
					var selectedTopology = (Topology)value.ValueObject;

					SetTopologyViewModel(selectedTopology);
				}
				else
				{
					_selectedTopology = null;
					SelectedTopologyView = null;
				}
				OnPropertyChanged();
			}
		}

		#endregion

		#region ok button

		/// <summary>
		/// Created on first read and cached after that.
		/// </summary>
		public ICommand OkCommand => _okCommand ?? (_okCommand = new RelayCommand(param => Ok()));


		#endregion

		/// <summary>
		/// Returns false when nothing is selected and for HighSide, LowSide, Auxiliary and
		/// CommunicationAndPeripherals. Every other topology returns true, including those that
		/// GetTopology also builds as empty DTOs.
		/// </summary>
		private bool CheckCanSave()
		{
			if (_selectedTopology != null)
			{
				var topoType = (Topology)_selectedTopology.ValueObject;
				switch (topoType)
				{
					case TopologyType.HighSide:
					case TopologyType.LowSide:
					case TopologyType.Auxiliary:
					case TopologyType.CommunicationAndPeripherals:
						return false;
					default:
						return true;
				}
			}
			return false;
		}

		public OhmicLoadMaskViewModel OhmicLoadMaskViewModel { get; }
		public BulbLoadMaskViewModel BulbLoadMaskViewModel { get; }
		public MotorLoadMaskViewModel MotorLoadMaskViewModel { get; }
		public RelaisLoadMaskViewModel RelaisLoadMaskViewModel { get; }
		public LedLoadMaskViewModel LedLoadMaskViewModel { get; }
		public ElectronicLoadMaskViewModel ElectronicLoadMaskViewModel { get; }
		public SupplyLoadMaskViewModel SupplyLoadMaskViewModel { get; }
		public CommunicationLoadMaskViewModel CommunicationLoadMaskViewModel { get; }


		private void SwitchLoadTypeView(int index)
		{
			SelectedLoadDefinitionTabIndex = index;
		}

		/// <summary>
		/// Only closes the workspace. LoadDefinition and Topology are filled by SaveLoadMaskData,
		/// not here.
		/// </summary>
		private void Ok()
		{
			Close();
		}

		public bool IsSaved { get; private set; }

		/// <summary>
		/// Refreshes LoadDefinition and Topology from the dialog and reports whether the result is
		/// complete: either both are present, or the channel is a driver with a sub-product chosen.
		/// For drivers, SetIsDriverVisibility leaves at least the placeholder entry selected, and
		/// that entry is non-null.
		/// </summary>
		private bool SaveLoadMaskData()
		{
			LoadDefinition = GetLoadDefinition();
			Topology = GetTopology();
			return (LoadDefinition != null && Topology != null) || (ChannelTypeParameter.IsDriver && SelectedSubProduct != null);
		}

		/// <summary>
		/// Reads only the mask of the tab currently selected, and only if that load type's flag is
		/// set. Example: a channel loaded as Motor sets only _motorVisibility; with the Motor tab
		/// selected the motor mask's data is returned, and with any other tab the result is null.
		/// After SetLoadDefinitionTabVisibilities every tab qualifies. A tab index that maps to
		/// none of the eight types also gives null.
		/// </summary>
		private LoadDefinitionDTO GetLoadDefinition()
		{
			LoadDefinitionDTO loadDefinition = null;

			var tabIndexLoad = SelectedLoadDefinitionTabIndex.GetLoadDefinitionViewTabIndex();

			if (tabIndexLoad == LoadType.Ohmic)
			{
				if (_ohmicVisibility)
					loadDefinition = OhmicLoadMaskViewModel.GetLoadDefinition();
			}
			else if (tabIndexLoad == LoadType.Bulb)
			{
				if (_bulbVisibility)
					loadDefinition = BulbLoadMaskViewModel.GetLoadDefinition();
			}
			else if (tabIndexLoad == LoadType.Motor)
			{
				if (_motorVisibility)
					loadDefinition = MotorLoadMaskViewModel.GetLoadDefinition();
			}
			else if (tabIndexLoad == LoadType.Relais)
			{
				if (_relaisVisibility)
					loadDefinition = RelaisLoadMaskViewModel.GetLoadDefinition();
			}
			else if (tabIndexLoad == LoadType.Led)
			{
				if (_ledVisibility)
					loadDefinition = LedLoadMaskViewModel.GetLoadDefinition();
			}
			else if (tabIndexLoad == LoadType.Electronic)
			{
				if (_electronicVisibility)
					loadDefinition = ElectronicLoadMaskViewModel.GetLoadDefinition();
			}
			else if (tabIndexLoad == LoadType.Supply)
			{
				if (_supplyVisibility)
					loadDefinition = SupplyLoadMaskViewModel.GetLoadDefinition();
			}
			else if (tabIndexLoad == LoadType.Communication)
			{
				if (_communicationVisibility)
					loadDefinition = CommunicationLoadMaskViewModel.GetLoadDefinition();
			}

			return loadDefinition;
		}

		/// <summary>
		/// Builds the topology DTO for the selected combo box entry, or returns null when nothing
		/// is selected.
		/// </summary>
		private TopologyDTO GetTopology()
		{
			TopologyDTO topology = null;

			if (_selectedTopology == null)
			{
				return null;
			}

			var topologyType = (Topology)_selectedTopology.ValueObject;

			// This lookup runs before the switch for every type, so even topologies that ignore
			// their editor need an entry in TopologyViews, or Single throws.
			var topologyView = TopologyViews.Single(x => x.Topology == topologyType).TopologyView;

			switch (topologyType)
			{
				// HighSide, LowSide, Auxiliary, CommunicationAndPeripherals, LcsHighSide,
				// LcsLowSide and VoltageRegulator get a new DTO with no editor input. Every other
				// case asks its editor, cast to the concrete type. A topology value with no case
				// here gives null.
				case TopologyType.HighSide:
					topology = new HighSideTopologyDTO();
					break;
				case TopologyType.LowSide:
					topology = new LowSideTopologyDTO();
					break;
				case TopologyType.HalfBridge:
					topology = ((HalfBridgeEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.FullBridge:
					topology = ((FullBridgeEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.ThreePhaseBridge:
					topology = ((ThreePhaseBridgeEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.AsyncBoostVoltage:
					topology = ((AsyncBoostVoltageEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.AsyncBoostCurrent:
					topology = ((AsyncBoostCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.SyncBoostVoltage:
					topology = ((SyncBoostVoltageEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.SyncBoostCurrent:
					topology = ((SyncBoostCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.AsyncBuckVoltage:
					topology = ((AsyncBuckVoltageEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.AsyncBuckCurrent:
					topology = ((AsyncBuckCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.SyncBuckVoltage:
					topology = ((SyncBuckVoltageEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.SyncBuckCurrent:
					topology = ((SyncBuckCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.AsyncSepicVoltage:
					topology = ((AsyncSepicVoltageEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.AsyncSepicCurrent:
					topology = ((AsyncSepicCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.SyncSepicVoltage:
					topology = ((SyncSepicVoltageEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.SyncSepicCurrent:
					topology = ((SyncSepicCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.AsyncFlybackCurrent:
					topology = ((AsyncFlybackCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.SyncFlybackCurrent:
					topology = ((SyncFlybackCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.AsyncBatterieBuckCurrent:
					topology = ((AsyncBatterieBuckCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.AsyncBoostBatterieCurrent:
					topology = ((AsyncBoostBatterieCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.SyncBoostBatterieCurrent:
					topology = ((SyncBoostBatterieCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.SyncHBridgeVoltage:
					topology = ((SyncHBridgeVoltageEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.SyncHBridgeCurrent:
					topology = ((SyncHBridgeCurrentEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.Auxiliary:
					topology = new AuxiliaryTopologyDTO();
					break;
				case TopologyType.CommunicationAndPeripherals:
					topology = new CommunicationAndPeripheralsTopologyDTO();
					break;

				case TopologyType.LcsHighSide:
					topology = new LcsHighSideTopologyDTO();
					break;
				case TopologyType.LcsLowSide:
					topology = new LcsLowSideTopologyDTO();
					break;
				case TopologyType.VoltageRegulator:
					topology = new VoltageRegulatorTopologyDTO();
					break;
				case TopologyType.LcsExternalTransistor:
					topology = ((LcsExternalTransistorEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.LcsHighSidePowerOffloading:
					topology = ((LcsHighSidePowerOffloadingEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.VoltageRegulatorExternalTransistor:
					topology = ((VoltageRegulatorExternalTransistorEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.CascadedBridge:
					topology = ((CascadedBridgeEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.GateDriverBackToBackCommonSource:
					topology = ((GateDriverB2BCommonSourceEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.GateDriverHighSide:
					topology = ((GateDriverHighSideEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.CfgGateDriverDoubleHighSide:
					topology = ((CfgGateDriverDoubleHighSideEditorViewModel)topologyView).GetTopology();
					break;
				case TopologyType.CfgGateDriverBackToBackCommonDrain:
					topology = ((CfgGateDriverBackToBackCommonDrainEditorViewModel)topologyView).GetTopology();
					break;
			}

			return topology;
		}


		private void Cancel()
		{
			Close();
		}
		/// <summary>
		/// Collapsed for driver channels and Visible otherwise; SetIsDriverVisibility sets it.
		/// </summary>
		public Visibility IsNoDriverVisibility
		{
			get { return _isNoDriverVisibility; }
			set
			{
				_isNoDriverVisibility = value;
				OnPropertyChanged();
			}
		}

		private void SetIsDriverVisibility(bool isDriver)
		{
			IsNoDriverVisibility = isDriver ? Visibility.Collapsed : Visibility.Visible;

			if (isDriver)
			{
				// A fresh DTO, so the stored sub-product id, deleted flag and channel used for the
				// lookup below are whatever its constructor leaves.
				var subProduct = new CalcSubProductInfoDTO();


				// Placeholder entry with a single channel 0, put at the front so it is the
				// fallback choice. Each call with isDriver true inserts another one, and nothing
				// here removes earlier ones.
				var noSubproduct = new SubProductDTO(null, "No Subproduct Selected") { Channels = new List<int> { 0 } };
				SubProducts.Insert(0, noSubproduct);

				// Assigning SelectedSubProduct also rebuilds SubProductChannels and selects the
				// lowest channel. If no entry matches, the else branch picks the placeholder.
				SelectedSubProduct = SubProducts.FirstOrDefault(x => x.ProductId == subProduct.SubProductId && subProduct.IsDeleted == false);
				if (SelectedSubProduct != null)
				{
					// Replaces the lowest channel chosen by the setter. FirstOrDefault gives 0
					// when the stored channel is not offered.
					SelectedSubProductChannel = SubProductChannels.FirstOrDefault(x => x == subProduct.SubProductChannel);
				}
				else
				{
					SelectedSubProduct = SubProducts.First();
				}
			}
		}

		public IList<SubProductDTO> SubProducts
		{
			get
			{
				return _subProducts;
			}
			set
			{
				_subProducts = value;
				OnPropertyChanged();
			}

		}

		public SubProductDTO SelectedSubProduct
		{
			get
			{
				return _selectedSubProduct;
			}
			set
			{
				_selectedSubProduct = value;
				OnPropertyChanged();
				// Rebuilds the channel list from the chosen sub-product, sorted ascending, and
				// selects the lowest channel. Example: Channels {3, 1, 2} gives [1, 2, 3] and
				// selects 1; an empty list selects 0. Only the non-null branch raises the
				// SubProductChannels notification.
				if (SelectedSubProduct == null)
				{
					SubProductChannels = new List<int>();
				}
				else
				{
					SubProductChannels = SelectedSubProduct.Channels.OrderBy(x => x).ToList();
					SelectedSubProductChannel = SubProductChannels.FirstOrDefault();
					OnPropertyChanged("SubProductChannels");
				}
			}
		}

		/// <summary>
		/// Null until SelectedSubProduct is first assigned.
		/// </summary>
		public IList<int> SubProductChannels { get; private set; }

		public int SelectedSubProductChannel
		{
			get
			{
				return _selectedSubProductChannel;
			}
			set
			{
				_selectedSubProductChannel = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// These properties are computed from the flags, so a flag change reaches the view only
		/// through an explicit OnPropertyChanged, like those raised in
		/// SetLoadDefinitionTabVisibilities.
		/// </summary>
		public Visibility OhmicVisibility => _ohmicVisibility.BoolToVisibilityConverter();
		public Visibility MotorVisibility => _motorVisibility.BoolToVisibilityConverter();
		public Visibility RelaisVisibility => _relaisVisibility.BoolToVisibilityConverter();
		public Visibility SupplyVisibility => _supplyVisibility.BoolToVisibilityConverter();
		public Visibility CommunicationVisibility => _communicationVisibility.BoolToVisibilityConverter();
		public Visibility ElectronicVisibility => _electronicVisibility.BoolToVisibilityConverter();
		public Visibility BulbVisibility => _bulbVisibility.BoolToVisibilityConverter();
		public Visibility LedVisibility => _ledVisibility.BoolToVisibilityConverter();


		/// <summary>
		/// Marks all eight tabs visible whatever topology is passed and notifies each computed
		/// property. This lets GetLoadDefinition read any tab.
		/// </summary>
		private void SetLoadDefinitionTabVisibilities(Topology topology)
		{
			_ledVisibility = true;
			_motorVisibility = true;
			_relaisVisibility = true;
			_electronicVisibility = true;
			_communicationVisibility = true;
			_bulbVisibility = true;
			_supplyVisibility = true;
			_ohmicVisibility = true;

			OnPropertyChanged(nameof(OhmicVisibility));
			OnPropertyChanged(nameof(MotorVisibility));
			OnPropertyChanged(nameof(RelaisVisibility));
			OnPropertyChanged(nameof(SupplyVisibility));
			OnPropertyChanged(nameof(CommunicationVisibility));
			OnPropertyChanged(nameof(ElectronicVisibility));
			OnPropertyChanged(nameof(BulbVisibility));
			OnPropertyChanged(nameof(LedVisibility));
		}

		/// <summary>
		/// Scans load types from Communication (7) down to Ohmic (0). If the current tab's type is
		/// visible, its index is returned at once. Otherwise each visible flag overwrites the
		/// result, leaving the lowest visible index, or -1 when none is visible. Example: Led and
		/// Motor visible and the Supply tab selected: the result becomes 4, then 2, and 2 is
		/// returned. These fixed numbers have to agree with the mapping in
		/// GetLoadDefinitionViewTabIndex.
		/// </summary>
		private int GetIndexOfValidLoadDefinition()
		{
			var selectedLoadDefinitionLoadType =
				SelectedLoadDefinitionTabIndex.GetLoadDefinitionViewTabIndex();
			var indexResult = -1;

			if (_communicationVisibility)
			{
				indexResult = 7;
				if (selectedLoadDefinitionLoadType == LoadType.Communication)
				{
					return 7;
				}
			}

			if (_supplyVisibility)
			{
				indexResult = 6;
				if (selectedLoadDefinitionLoadType == LoadType.Supply)
				{
					return 6;
				}
			}

			if (_electronicVisibility)
			{
				indexResult = 5;
				if (selectedLoadDefinitionLoadType == LoadType.Electronic)
				{
					return 5;
				}
			}

			if (_ledVisibility)
			{
				indexResult = 4;
				if (selectedLoadDefinitionLoadType == LoadType.Led)
				{
					return 4;
				}
			}

			if (_relaisVisibility)
			{
				indexResult = 3;
				if (selectedLoadDefinitionLoadType == LoadType.Relais)
				{
					return 3;
				}
			}

			if (_motorVisibility)
			{
				indexResult = 2;
				if (selectedLoadDefinitionLoadType == LoadType.Motor)
				{
					return 2;
				}
			}

			if (_bulbVisibility)
			{
				indexResult = 1;
				if (selectedLoadDefinitionLoadType == LoadType.Bulb)
				{
					return 1;
				}
			}

			if (_ohmicVisibility)
			{
				indexResult = 0;
				if (selectedLoadDefinitionLoadType == LoadType.Ohmic)
				{
					return 0;
				}
			}
			return indexResult;
		}

		/// <summary>
		/// Rebuilds the combo box list for a channel type and keeps the current selection while it
		/// is still listed.
		/// </summary>
		private void UpdateTopologiesInComboBox(ChannelTypeParameterDTO selectedChannelTypeParameter)
		{
			// A null parameter or a parameter named AllTopologiesString lists every topology.
			if (selectedChannelTypeParameter == null || selectedChannelTypeParameter.Name == AllTopologiesString)
			{
				ChannelTypeSupportedTopologies = new ObservableCollection<DisplayNameViewModel>(_allAvailableTopologies.Select(x => new DisplayNameViewModel(x.GetTopologyAsDisplayName(), x)));
			}
			else
			{
				// IsTopologySupported accepts every topology, so this branch gives the same
				// entries as the one above.
				ChannelTypeSupportedTopologies = new ObservableCollection<DisplayNameViewModel>();
				foreach (var topology in _allAvailableTopologies)
				{
					if (IsTopologySupported(topology))
					{
						AddTopologyToComboBox(topology);
					}
				}
			}

			// Compares by Topology value. Every entry built in this method holds a Topology, so
			// the unboxing casts hold.
			if (_selectedTopology == null || ChannelTypeSupportedTopologies.All(x => (Topology)x.ValueObject !=
			(Topology)_selectedTopology.ValueObject)
			)
			{
				// Setting SelectedTopology also switches the editor view. The channel's stored
				// topology is looked up by display name; if it is not listed, FirstOrDefault gives
				// null and the setter clears the view. Without a stored topology the first entry
				// is taken, or null when the list is empty.
				SelectedTopology = _channelDefinition.Topology != null
					? ChannelTypeSupportedTopologies.FirstOrDefault(x => x.DisplayName == _channelDefinition.Topology.Topology.GetTopologyAsDisplayName())
					: ChannelTypeSupportedTopologies.FirstOrDefault();
			}
		}

		private void AddTopologyToComboBox(Topology topology)
		{
			ChannelTypeSupportedTopologies.Add(new DisplayNameViewModel(topology.GetTopologyAsDisplayName(), topology));
		}

		/// <summary>
		/// Accepts every topology, so the channel type does not narrow the combo box list.
		/// </summary>
		private bool IsTopologySupported(Topology topology)
		{
			return true;
		}
	}
}
