/*
 * Wraps one channel definition and its secondary (parallel) channel definitions so a WPF view can
 * bind to them. Every flag and Visibility value is computed on read from the stored
 * ChannelDefinitionDTO: its wiring type, or whether it names a parallel primary channel. The
 * constructor stores the injected services and DTO in inherited members and keeps the secondary
 * list. ParallelChannels turns that list into child view models of the same type on each read.
 */
using DALDAREL.Gui.WPF.Dialogs;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.Services;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Report_Viewer.Calculation.ExtensionMethods;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelManager
{
    public class ChannelDefinitionManagerViewModel : AbstractChannelDefinitionViewModel
    {
        public ChannelDefinitionManagerViewModel(IViewModelFactory viewModelFactory, IEventAggregator eventAggregator,
            int channelNumber, AbstractCalculationService calculationService, IDialogUtility dialogUtility,
            bool isReadOnly, ChannelDefinitionDTO channelDefinitionDto, List<ChannelDefinitionDTO> secondaryChannels)
        {
            // The list is kept by reference, so ParallelChannels sees later changes to it. The
            // count is taken once here, so HasParallels keeps the construction-time value.
            // secondaryChannels must not be null, because Count is read straight away.
            _channelDefinitionDtos = secondaryChannels;
            _secondariesCount = secondaryChannels.Count;
            IsReadOnly = isReadOnly;
            this.viewModelFactory = viewModelFactory;
            this.calculationService = calculationService;
            this.channelDefinition = channelDefinitionDto;
            this.eventAggregator = eventAggregator;
            this.dialogUtility = dialogUtility;
        }

        public string CalculationPresetName { get; set; }

        /// <summary>
        /// A channel counts as secondary exactly when its DTO carries a parallel primary channel
        /// number.
        /// </summary>
        public bool IsSecondary => ChannelDefinition.ParallelPrimaryChannelNumber.HasValue;

        /// <summary>
        /// Each read builds new instances, so a binding gets fresh objects every time. The children
        /// are forced read-only and get an empty secondary list. Their HasParallels is therefore
        /// Collapsed and their own ParallelChannels is empty, so nesting stops after one level.
        /// </summary>
        public List<ChannelDefinitionManagerViewModel> ParallelChannels =>
            _channelDefinitionDtos.Select(ps => new ChannelDefinitionManagerViewModel(viewModelFactory, eventAggregator,
                ps.ChannelNumber, calculationService, dialogUtility, true, ps, new List<ChannelDefinitionDTO>()))
                .ToList();

        /// <summary>
        /// Only FullBridge counts here; CascadedBridge is reported separately.
        /// </summary>
        public bool IsFullBridge => ChannelDefinition.ChannelWiringType == ChannelWiringType.FullBridge;

        public bool IsCascadingBridge => ChannelDefinition.ChannelWiringType == ChannelWiringType.CascadedBridge;

        protected override void OnOpenLoadDefinition()
        {
        }

        public override void UpdateProperties()
        {
        }

        /// <summary>
        /// Uses the count captured in the constructor. For example, two secondaries give Visible
        /// and none gives Collapsed.
        /// </summary>
        public Visibility HasParallels => _secondariesCount == 0 ? Visibility.Collapsed : Visibility.Visible;
        public Visibility IsSecondaryVisibility => IsSecondary.BoolToVisibilityConverter();
        /// <summary>
        /// ChannelManagerViewModel filters its list on this value to decide which entries to show.
        /// </summary>
        public Visibility IsSecondaryVisibilityInverted => (!IsSecondary).BoolToVisibilityConverter();
        /// <summary>
        /// Any wiring type other than Channel counts as a bridge here, so both FullBridge and
        /// CascadedBridge give the same result as IsBridge below.
        /// </summary>
        public Visibility ChannelIsBridge => (ChannelDefinition.ChannelWiringType != ChannelWiringType.Channel).BoolToVisibilityConverter();

        // Used for BlockDiagram
        public bool IsBridge => ChannelDefinition.ChannelWiringType != ChannelWiringType.Channel;
    }
}
