/*
 * Builds the read-only display model for one channel of a calculated product by wrapping a
 * ChannelDefinitionDTO. The constructor records the wiring type and compares the channel with its
 * parallel siblings to decide IsNotLastChannel. Two preview titles and two preview values are
 * computed from the load type on every property read. A shared switch picks which of several
 * strings or DTO fields applies to each load type. After the DTO changes, UpdateProperties
 * re-raises change notifications so bound views read the new values. Opening the load definition
 * uses the channel set through SetSelectedChannel, and EditCalcParameterValuesCommand reports this
 * channel's number through ViewParameterValueEvent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.ExtensionMethods;
using Report_Viewer.Calculation.Services;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProductCalculation
{
    /// <summary>
    /// Channelwiring.
    /// This class represents the visual element for a ChannelDefinition
    /// </summary>
    public class ChannelDefinitionViewModel : AbstractChannelDefinitionViewModel
    {
        /// <summary>
        /// Custom numeric format: up to three decimals, with trailing zeros dropped; 12.34567
        /// becomes "12.346" and 5.0 becomes "5".
        /// </summary>
        private const  string NumberFormat = "0.###";

        #region Private Fields
        //Übersetzung
        #region Translation

        #region Preview-Texte
        /// <summary>
        /// To toggle the Translation between Eng to Deu
        /// </summary>
        public static string LoadDefinitionPreviewTitle = "Load:";
        /// <summary>
        /// These are public mutable statics, read again on every PreviewTitle get, so reassigning
        /// them affects every instance, but bound views only update after PropertyChanged is
        /// raised, for example by UpdateProperties.
        /// </summary>
        public static string OutputVoltagePreviewTitle = "Output Voltage:";
        public static string BaudratePreviewTitle = "Baudrate:";
        public static string DriverPreviewTitle = "Driver:";
        public static string DefinedAtPreviewTitle = "Defined At:";
        public static string OutputCurrentPreviewTitle = "Output Current:";
        public static string TypePreviewTitle = "Type:";
        #endregion

        #endregion
        #endregion

        #region Private Fields

        /// <summary>
        /// Stays null until SetSelectedChannel is called; it is only passed on to
        /// OpenLoadDefinition.
        /// </summary>
        private ChannelDefinitionViewModel _selectedChannel;
        /// <summary>
        /// Taken from the DTO once in the constructor, so later changes to the DTO's wiring type do
        /// not change CascadedBridgeVisibility.
        /// </summary>
        private readonly ChannelWiringType _channelWiringType;
        private bool hasLoadlistItem;
        /// <summary>
        /// Used only to build ParallelProductsToolTip.
        /// </summary>
        private int _parallelProducts;

        #endregion

        #region Constructor
        /// <summary>
        /// channelDefinitions must include this channel's parallel siblings, in order, because
        /// IsNotLastChannel depends on which sibling comes last in that list.
        /// </summary>
        public ChannelDefinitionViewModel(IEventAggregator aggregator, IViewModelFactory viewModelFactory, AbstractCalculationService calculationService, int parallelProducts, 
                                          IDialogUtility dialogUtility, ChannelDefinitionDTO channelDefinition,
                                          int secondariesCount, List<ChannelDefinitionDTO> channelDefinitions)
        {
            _parallelProducts = parallelProducts;
            eventAggregator = aggregator;
            this.dialogUtility = dialogUtility;
            this.viewModelFactory = viewModelFactory;
            this.calculationService = calculationService;
            _secondariesCount = secondariesCount;
            this.channelDefinition = channelDefinition;

            // Only a CascadedBridge channel with a parallel primary can end up with
            // IsNotLastChannel false; every other channel goes to the else branch.
            if (channelDefinition.ParallelPrimaryChannelNumber != null && channelDefinition.Topology.Topology == Topology.CascadedBridge)
            {
                // Example: channels 2 and 3 both have primary 1. For channel 2 the last match is
                // 3, so the flag is set; for channel 3 the last match is itself, so the flag stays
                // false.
                ChannelDefinitionDTO lastChannelInParallel = channelDefinitions.LastOrDefault(x => x.ParallelPrimaryChannelNumber == channelDefinition.ParallelPrimaryChannelNumber);
                if(lastChannelInParallel != null && lastChannelInParallel.ChannelNumber != channelDefinition.ChannelNumber)
                {
                    //Cascared Bridge soll immer nicht die letzte Channel sein.
                    IsNotLastChannel = true;
                }
            }
            else
            {
                IsNotLastChannel = true; 
            }
            _channelWiringType = channelDefinition.ChannelWiringType;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Visible only for SubordinateBySecondary wiring; every other wiring type collapses it.
        /// </summary>
        public Visibility CascadedBridgeVisibility
        {
            get
            {
                if (_channelWiringType != ChannelWiringType.SubordinateBySecondary)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns when Channel Definition is chained (LiveTesting Or CalcProduct)
        /// It means, that the Channel has a Primary Channel
        /// </summary>
        public bool IsNotFirstChannel
        {
            get { return channelDefinition.ParallelPrimaryChannelNumber != null; }
        }

        /// <summary>
        /// Removes the Arrow Picture for Cascared Bridge, Pixel...
        /// </summary>
        public bool IsNotLastChannel { get; }

        /// <summary>
        /// Name of the loaded preset
        /// Will be shown, when no PresetName is present
        /// </summary>
        public string CalculationPresetName
        {
            get;
            set;
        }

        /// <summary>
        /// Returns "" when the channel has no load definition, so the tooltip binding never gets
        /// null.
        /// </summary>
        public string LoadTypeToolTip
        {
            get
            {
                return channelDefinition.LoadDefinition?.LoadType.ToToolTipText() ?? "";
            }
        }


        public string PreviewTitle1
        {
            get { return GetPreviewTitle1(channelDefinition.LoadDefinition?.LoadType); }
        }

        private string GetPreviewTitle1(LoadType? load)
        {
            // The Led entry uses the generic load title, so LED channels show "Load:" beside
            // LoadValue, matching GetLoadSpecificValue1.
            return GetLoadSpecificPreview(load, LoadDefinitionPreviewTitle, LoadDefinitionPreviewTitle, OutputVoltagePreviewTitle, BaudratePreviewTitle,DriverPreviewTitle);
        }

        public string PreviewTitle2
        {
            get { return GetPreviewTitle2(channelDefinition.LoadDefinition?.LoadType); }
        }

        private string GetPreviewTitle2(LoadType? load)
        {
            // Example: a Supply load gets "Output Voltage:" from GetPreviewTitle1 and "Output
            // Current:" here, which matches the OutputVoltage and OutputCurrent values shown.
            return GetLoadSpecificPreview(load, DefinedAtPreviewTitle, OutputVoltagePreviewTitle, OutputCurrentPreviewTitle, TypePreviewTitle, "");
        }

        /// <summary>
        /// Shared mapping from load type to one of five strings. A null load (no load definition)
        /// returns "", and a LoadType value that no case lists throws ArgumentOutOfRangeException.
        /// </summary>
        private static string GetLoadSpecificPreview(LoadType? load, string allValues, string led, string supply, string communication, string none)
        {
            if (load != null)
            {
                switch (load)
                {
                    case LoadType.Ohmic:
                    case LoadType.Bulb:
                    case LoadType.Motor:
                    case LoadType.Relais:
                    case LoadType.Electronic:
                        return allValues;
                    case LoadType.Led:
                        return led;
                    case LoadType.Supply:
                        return supply;
                    case LoadType.Communication:
                        return communication;
                    case LoadType.None:
                        return none;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(load), load, null);
                }
            }

            return "";
        }


        public string LoadSpecificValue1
        {
            get { return GetLoadSpecificValue1(channelDefinition.LoadDefinition?.LoadType, channelDefinition.LoadDefinition); }
        }

        /// <summary>
        /// The casts require the DTO's runtime type to match its LoadType: Supply must be a
        /// LoadDefinitionSupplyDTO and Communication a LoadDefinitionCommunicationDTO. Otherwise an
        /// InvalidCastException is thrown. None breaks out of the switch and returns "".
        /// </summary>
        private static string GetLoadSpecificValue1(LoadType? load, LoadDefinitionDTO loadDefinition)
        {
            if (load != null)
            {
                switch (load)
                {
                    case LoadType.None:
                        break;
                    case LoadType.Ohmic:
                    case LoadType.Bulb:
                    case LoadType.Motor:
                    case LoadType.Electronic:
                    case LoadType.Relais:
                        // Example: a LoadValue of 21.5 is shown as "21.5".
                        return loadDefinition.LoadValue.ToString(NumberFormat);
                    case LoadType.Led:
                        return loadDefinition.LoadValue.ToString(NumberFormat);
                    case LoadType.Supply:
                        return ((LoadDefinitionSupplyDTO)loadDefinition).OutputVoltage.ToString(NumberFormat);
                    case LoadType.Communication:
                        // Example: a baud rate of 500 becomes "500 kBps".
                        return ((LoadDefinitionCommunicationDTO)loadDefinition).Baudrate.Value.ToString(NumberFormat) + " kBps";
                    default:
                        throw new ArgumentOutOfRangeException(nameof(load), load, null);
                }
            }

            return "";
        }

        public string LoadSpecificValue2
        {
            get { return GetLoadSpecificValue2(channelDefinition.LoadDefinition?.LoadType, channelDefinition.LoadDefinition); }
        }

        /// <summary>
        /// As in GetLoadSpecificValue1, Led, Supply and Communication cast the DTO to their
        /// subtype, None returns "", and unlisted types throw.
        /// </summary>
        private static string GetLoadSpecificValue2(LoadType? load, LoadDefinitionDTO loadDefinition)
        {
            if (load != null)
            {
                switch (load)
                {
                    case LoadType.None:
                        break;
                    case LoadType.Ohmic:
                    case LoadType.Bulb:
                    case LoadType.Motor:
                    case LoadType.Electronic:
                    case LoadType.Relais:
                        return loadDefinition.DefinedAt.ToString(NumberFormat);
                    case LoadType.Led:
                        // When LedConfiguration is true, the fixed text replaces the voltage. When
                        // it is false, for example with 3.3, the result is "3.3 V".
                        if (!((LoadDefinitionLedDTO)loadDefinition).LedConfiguration)
                        {
                            return ((LoadDefinitionLedDTO)loadDefinition).OutputVoltage.Value.ToString(NumberFormat) + " V";
                        }

                        return "LED configuration";
                    case LoadType.Supply:
                        return ((LoadDefinitionSupplyDTO)loadDefinition).OutputCurrent.ToString(NumberFormat);
                    case LoadType.Communication:
                        return ((LoadDefinitionCommunicationDTO)loadDefinition).Type;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(load), load, null);
                }
            }

            return "";
        }

        /// <summary>
        /// Returns Collapsed for every instance, whatever the value of _parallelProducts.
        /// </summary>
        public Visibility IsProductParallel
        {
            get { return Visibility.Collapsed; }
        }

        public string ParallelProductsToolTip
        {
            // Example: with 2 parallel products this reads "Has 2 Parallel Products".
            get { return "Has "+_parallelProducts+" Parallel Products"; }
        }

        public bool HasLoadlistItem
        {
            get => hasLoadlistItem;
            set
            {
                hasLoadlistItem = value;
                OnPropertyChanged(nameof(HasLoadlistItem));
            }
        }

        /// <summary>
        /// Uses the channel most recently passed to SetSelectedChannel, which may be another
        /// channel or null.
        /// </summary>
        protected override void OnOpenLoadDefinition()
        {
            OpenLoadDefinition(_selectedChannel, ChannelDefinition);
        }

        /// <summary>
        /// The load-dependent properties have no setters and are recomputed from channelDefinition
        /// on each read, so this is the only way to make bound views pick up a changed DTO.
        /// </summary>
        public override void UpdateProperties()
        {
            OnPropertyChanged(nameof(AbstractChannelDefinitionViewModel.ChannelWiringImage));
            OnPropertyChanged(nameof(AbstractChannelDefinitionViewModel.ChannelName));
            OnPropertyChanged(nameof(AbstractChannelDefinitionViewModel.LoadTypeImage));
            OnPropertyChanged(nameof(LoadTypeToolTip));
            OnPropertyChanged(nameof(LoadSpecificValue1));
            OnPropertyChanged(nameof(LoadSpecificValue2));
            OnPropertyChanged(nameof(PreviewTitle1));
            OnPropertyChanged(nameof(PreviewTitle2));
            OnPropertyChanged(nameof(HasItCurve));
        }

        /// <summary>
        /// ChannelWiringCalcViewModel calls this on every channel whenever its selection changes,
        /// including with null.
        /// </summary>
        public void SetSelectedChannel(ChannelDefinitionViewModel selectedChannel)
        {
            _selectedChannel = selectedChannel;
        }

        /// <summary>
        /// The int argument is this channel's ChannelNumber. ChannelWiringCalcViewModel handles it
        /// by opening the parameter value dialog.
        /// </summary>
        public event EventHandler<int> ViewParameterValueEvent; 

        public ICommand EditCalcParameterValuesCommand
        {
            // Each read of the property returns a new RelayCommand wrapping ViewParameterValues.
            get { return new RelayCommand(param => { ViewParameterValues(); }); }
        }

        private void ViewParameterValues()
        {
            OnViewParameterValueEvent(channelDefinition.ChannelNumber);
        }

        protected virtual void OnViewParameterValueEvent(int e)
        {
            ViewParameterValueEvent?.Invoke(this,e);
        }
        #endregion
    }
}
