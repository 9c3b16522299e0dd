/*
 * Presents the channel list of the selected calculated product in read-only form and keeps one
 * channel selected. SetCalcProduct builds new channel view models through the factory and hooks
 * each one's parameter event. It then keeps the previous selection by channel number and informs
 * the calculation service. Selecting a channel publishes ChannelSelectionChangedEvent and passes
 * the choice to every channel view model. A global event can also select a channel by number. The
 * project id arrives by event and the product id through SetCalcProduct, and both must be set
 * before the parameter dialog can query values.
 */
using System;
using System.Linq;
using System.Windows.Input;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.Events;
using Report_Viewer.Calculation.ProductCalculation.CalcParameterValueViewModels;
using Report_Viewer.Calculation.Services;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProductCalculation
{
    public class ChannelWiringCalcViewModel : AbstractChannelWiringViewModel
    {
        private readonly ReportQueryService _queryService;

        /// <summary>
        /// Both subscriptions go to the global aggregator; LocalEventAggregator is only handed to
        /// the factory when channel view models are built.
        /// </summary>
        public ChannelWiringCalcViewModel(IEventAggregator eventAggregator, IEventAggregator localEventAggregator, 
                                          IViewModelFactory viewModelFactory, AbstractCalculationService calculationService, 
                                          IDialogUtility dialogUtility, ReportQueryService queryService)
        {
            _queryService = queryService;

            DialogUtility = dialogUtility;
            this.eventAggregator = eventAggregator;
            this.viewModelFactory = viewModelFactory;
            this.calculationService = calculationService;
            ChannelDefinitions = new System.Collections.ObjectModel.ObservableCollection<ChannelDefinitionViewModel>();

            IsReadOnly = true;

            this.eventAggregator.GetEvent<CalcProductChannelSelectedEvent>().Subscribe(OnProductChannelSelected);
            eventAggregator.GetEvent<CalcProjectSelectionChangedEvent>().Subscribe(OnSelectedCalcProjectChanged);

            LocalEventAggregator = localEventAggregator;
        }

        private void OnSelectedCalcProjectChanged(CalcProjectSelectionPayload selectedCalcProject)
        {
            // Stored only for the parameter value queries in
            // ChannelDefinitionViewModel_ViewParameterValueEvent.
            _selectedCalcProjectId = selectedCalcProject.ProjectId;
        }

        private void OnProductChannelSelected(int channelNumber)
        {
            // FirstOrDefault yields null when no channel has this number, for example
            // while the list is still empty.
            SelectedChannelDefinition = ChannelDefinitions.FirstOrDefault(x => x.ChannelNumber == channelNumber);
        }

        #region Private Fields

        private ChannelDefinitionViewModel _selectedChannelDefinition;
        private string _selectedCalcProductId;
        private string _selectedCalcProjectId;

        #endregion

        #region Public Properties


        #region Commands

        /// <summary>
        /// Hauptpugin-Command to open the Channelmanager
        /// </summary>
        public ICommand OpenChannelManagerCommand
        {
            // The CanExecute check keeps the command disabled until a product with at least one
            // channel has been loaded.
            get { return new RelayCommand(param => { OpenChannelManagerCalc(); }, (param) => ChannelDefinitions != null && ChannelDefinitions.Count != 0); }
        }

        private void OpenChannelManagerCalc()
        {
            OpenChannelManager();


            // After the channel manager returns, assigned load list items are stripped from
            // channels that have a parallel primary. ToList fixes the set of channels before any
            // item is removed.
            var parallelChannels = channelDefinitions.Where(x => x.ChannelDefinition.ParallelPrimaryChannelNumber != null).ToList();
            foreach (var channelDefinitionViewModel in parallelChannels)
            {
                // FirstOrDefault finishes before Remove runs, and AssignedLoadListItems is not the
                // collection being looped over, so removing items inside the loop is allowed. Only
                // the first item per channel number is removed.
                AssignedLoadListItemDTO assignedLoadListItem = AssignedLoadListItems.FirstOrDefault(x =>
                    x.ChannelNumber == channelDefinitionViewModel.ChannelNumber);

                if (assignedLoadListItem != null)
                {
                    AssignedLoadListItems.Remove(assignedLoadListItem);
                    assignedLoadListItem.DeleteAssignementData();
                }
            }

            // Re-applies the reduced list so the base class processes the removals.
            SetAssignedLoadListItems(AssignedLoadListItems);
        }


        protected void OpenChannelManager()
        {
            base.OpenChannelManager();
        }

        #endregion

        public ChannelDefinitionViewModel SelectedChannelDefinition
        {
            get { return _selectedChannelDefinition; }
            // A publish happens only when the new value wraps a DTO. Clearing the selection still
            // reaches SetSelectedChannelsToChannelDefinitions, so every channel receives null.
            set
            {
                _selectedChannelDefinition = value;
                OnPropertyChanged(nameof(SelectedChannelDefinition));
                if (_selectedChannelDefinition?.ChannelDefinition != null)
                {
                    eventAggregator.GetEvent<ChannelSelectionChangedEvent>()
                                   .Publish(new ChannelSelectionPayload(_selectedChannelDefinition.ChannelDefinition.ChannelNumber));
                }

                SetSelectedChannelsToChannelDefinitions(value);
            }
        }

        private void SetSelectedChannelsToChannelDefinitions(ChannelDefinitionViewModel value)
        {
            foreach (var channelDefinition in ChannelDefinitions)
            {
                channelDefinition.SetSelectedChannel(value);
            }
        }

        #endregion

        #region Public Methods

        public void UnsubscribeEvents()
        {
            eventAggregator.GetEvent<CalcProductChannelSelectedEvent>().Unsubscribe(OnProductChannelSelected);
        }
        #endregion

        /// <summary>
        /// Only raises a change notification for ChannelDefinitions; the collection itself is not
        /// rebuilt here.
        /// </summary>
        protected override void UpdateChannelDefinitions()
        {
            OnPropertyChanged(nameof(ChannelDefinitions));
        }

        public void SetCalcProduct(CalcProductDTO calcProduct)
        {
            // A null product clears the assigned items and the product id but leaves the current
            // ChannelDefinitions and selection in place.
            if (calcProduct == null)
            {
                SetAssignedLoadListItems(new System.Collections.Generic.List<AssignedLoadListItemDTO>());
                _selectedCalcProductId = string.Empty;
                return;
            }

            _selectedCalcProductId = calcProduct.Id;

            // 0 means no previous selection, so a channel numbered 0 is never restored and falls
            // back to the first channel.
            int selectedChannelNumber = 0;
            if (SelectedChannelDefinition != null)
            {
                selectedChannelNumber = SelectedChannelDefinition.ChannelNumber;
            }

            SetAssignedLoadListItems(calcProduct.AssignedLoadlistItems);
            var channelDefinitionViewModels = viewModelFactory.CreateChannelDefinitionViewModels(LocalEventAggregator, calculationService, SelectedCalcProject, SelectedCalcProduct);

            foreach (var channelDefinitionViewModel in channelDefinitionViewModels)
            {
                // Handlers are attached to each new set of view models, so the dialog opens for
                // channels of the current product.
                channelDefinitionViewModel.ViewParameterValueEvent += ChannelDefinitionViewModel_ViewParameterValueEvent;
            }

            ChannelDefinitions = new System.Collections.ObjectModel.ObservableCollection<ChannelDefinitionViewModel>(channelDefinitionViewModels);

            ChannelDefinitionViewModel selectedModel = null;

            if (selectedChannelNumber != 0)
            {
                selectedModel = ChannelDefinitions.FirstOrDefault(x => x.ChannelNumber == selectedChannelNumber);
            }

            // If the old channel number is missing from the new product, the first channel is
            // selected; an empty list leaves the selection null.
            if (selectedModel == null)
            {
                selectedModel = ChannelDefinitions.FirstOrDefault();
            }

            // The service receives the product before the selection is set, so subscribers to
            // ChannelSelectionChangedEvent run after it has the new product.
            calculationService.OnCalcProductSelected(calcProduct);
            SelectedChannelDefinition = selectedModel;
        }

        private void ChannelDefinitionViewModel_ViewParameterValueEvent(object sender, int channelNumber)
        {
            // Uses the stored project id and product id together with the channel number from the
            // event.
            var productValues = _queryService.GetCalcProductParameterValues(_selectedCalcProjectId, _selectedCalcProductId);
            var channelValues = _queryService.GetCalcChannelParameterValues(_selectedCalcProjectId, _selectedCalcProductId, channelNumber);
            var viewModel = new EditCalcParameterValueViewModel(productValues, channelValues);

            DialogObject obj = new DialogObject
                               {
                                   Content = viewModel,
                                   Header = "View CalcParameters",
                                   DialogSize = DialogSizeEnum.Large,
                                   DialogButtons = DialogButtonsEnum.Ok,
                               };

            DialogUtility.Show(obj);
        }
    }
}
