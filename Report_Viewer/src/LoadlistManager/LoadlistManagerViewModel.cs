/*
 * Keeps the loadlist of the selected calculation project as row view models and applies channel
 * and assignment changes to those rows. It subscribes to project selection and product selection
 * events; either one stores its new value and calls Refresh. LoadData then queries the detail
 * loadlist for the stored project id, and Update rebuilds the rows from the result. Two
 * collections are kept: the full list used for lookups by id and channel, and the shown list
 * exposed through LoadlistItemViewModels. Unsubscribe detaches both handlers from the shared
 * aggregator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.Events;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System.Windows.Input;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace Report_Viewer.Calculation.LoadlistManager
{
    public class LoadlistManagerViewModel : WorkspaceViewModel
    {
        private readonly ICalculationQueryService _queryService;
        /// <summary>
        /// This stays null until a project selection event arrives, and LoadData passes whatever it
        /// holds to the query.
        /// </summary>
        private string _calcProjectId;
        /// <summary>
        /// This is the full list. Lookups in OnChannelUpdated and SetLoadlistItemToUnassigned
        /// search here, not in the shown list.
        /// </summary>
        private ObservableCollection<LoadlistManagerItemsViewModel> _loadlistItemsViewModels =   new ObservableCollection<LoadlistManagerItemsViewModel>();
        private ObservableCollection<LoadlistManagerItemsViewModel> _filteredLoadlistItemsViewModels = new ObservableCollection<LoadlistManagerItemsViewModel>();
        private LoadlistManagerItemsViewModel _selectedLoadlistManagerItemViewModel;
        private bool _isFilterActive;

        /// <summary>
        /// Raised with null event args after each Update that receives a valid result.
        /// </summary>
        public event EventHandler LoadListChanged;

        public LoadlistManagerViewModel(ICalculationQueryService calculationQueryService, IDialogUtility utility, IEventAggregator aggregator)
        {
            DialogUtility = utility;
            EventAggregator = aggregator;
            _queryService = calculationQueryService;
            EventAggregator.GetEvent<CalcProjectSelectionChangedEvent>().Subscribe(OnCalcProjectSelectionChanged);
            EventAggregator.GetEvent<CalcProductSelectedEvent>().Subscribe(OnCalcProductSelected);
        }

        public void Unsubscribe()
        {
            EventAggregator.GetEvent<CalcProjectSelectionChangedEvent>().Unsubscribe(OnCalcProjectSelectionChanged);
            EventAggregator.GetEvent<CalcProductSelectedEvent>().Unsubscribe(OnCalcProductSelected);
        }

        public IEventAggregator EventAggregator { get; }

        public IDialogUtility DialogUtility { get; }

        public ProductInfo CalcProduct { get; private set; }

        public ProductInfo Product { get; private set; }

        public ObservableCollection<LoadlistManagerItemsViewModel> LoadlistItemViewModels
        {
            // The getter returns the shown list. The setter replaces the whole collection and
            // notifies, which is how changes to the rows reach the binding.
            get { return _filteredLoadlistItemsViewModels; }
            set
            {
                _filteredLoadlistItemsViewModels = value;
                OnPropertyChanged("LoadlistItemViewModels");
            }
        }

        public LoadlistManagerItemsViewModel SelectedLoadlistManagerItemViewModel
        {
            get { return _selectedLoadlistManagerItemViewModel; }
            set
            {
                _selectedLoadlistManagerItemViewModel = value;
                OnPropertyChanged("SelectedLoadlistManagerItemViewModel");
            }
        }

        internal void OnChannelUpdated(IList<AssignedLoadListItemDTO> assignedLoadListItems)
        {
            foreach (var assignedLoadListItemDTO in assignedLoadListItems)
            {
                // Each row is matched first by load list item id. If that fails, it is matched by
                // channel number plus assigned product id; if neither lookup matches, First throws
                // and later items are not applied. The product and channel are then copied from
                // the nested LoadListItem.
                var viewModelToUpdate = _loadlistItemsViewModels.FirstOrDefault(x => x.LoadListItemDTOId == assignedLoadListItemDTO.Id)
                    ?? _loadlistItemsViewModels.First(x => x.ChannelNumber == assignedLoadListItemDTO.ChannelNumber
                     && x.AssignedProduct.Id == assignedLoadListItemDTO.LoadListItem.AssignedProduct.Id);
                viewModelToUpdate.AssignedProduct = assignedLoadListItemDTO.LoadListItem.AssignedProduct;
                viewModelToUpdate.ChannelNumber = assignedLoadListItemDTO.LoadListItem.ChannelNumber;

                // The wiring state is copied only when the row is not Uncompleted. A NotWired row
                // takes the incoming state, while an Uncompleted row keeps Uncompleted.
                if (viewModelToUpdate.WiringState != LoadListItemWiringState.Uncompleted)
                {
                    viewModelToUpdate.WiringState = assignedLoadListItemDTO.LoadListItem.WiringState;
                }
            }
            // Wraps the same rows in a new collection, so the setter's notification makes the
            // binding re-read rows that were changed in place.
            LoadlistItemViewModels = new ObservableCollection<LoadlistManagerItemsViewModel>(LoadlistItemViewModels);
        }

        private void OnCalcProductSelected(CalcProductDTO calcProduct)
        {
            // A null product becomes a ProductInfo with an empty id and name, so CalcProduct is
            // never set to null here.
            CalcProduct = calcProduct != null ? new ProductInfo(calcProduct.Id, calcProduct.Name) : new ProductInfo(string.Empty, string.Empty);
            Refresh();
        }

        private void OnCalcProjectSelectionChanged(CalcProjectSelectionPayload calcProject)
        {
            // Only the project id is kept; Refresh then loads the loadlist for it.
            _calcProjectId = calcProject.ProjectId;
            Refresh();
        }

        public void SetLoadlistItemToUnassigned(string loadlistItemId)
        {
            // An unknown id changes no row, but the filter request still runs.
            var itemToUpdate = _loadlistItemsViewModels.FirstOrDefault(x => x.LoadListItemDTOId == loadlistItemId);
            if (itemToUpdate != null)
            {
                // Unassigned means an empty product, channel 0 and the NotWired wiring state.
                itemToUpdate.AssignedProduct = new ProductInfo(string.Empty, string.Empty);
                itemToUpdate.ChannelNumber = 0;
                itemToUpdate.WiringState = LoadListItemWiringState.NotWired;
            }
            RequestFilterData();
        }

        public ICommand ScenariosOfLoadlistItemsCommand =>
            new RelayCommand(param => OnScenariosOfLoadlistItems(), param => CanOpenScenarios());

        private void OnScenariosOfLoadlistItems()
        {
        }

        private bool CanOpenScenarios()
        {
            // Scenarios require a selected row, an editable manager and a row that has an assigned
            // product.
            if (_selectedLoadlistManagerItemViewModel == null || IsReadOnly)
            {
                return false;
            }
            return _selectedLoadlistManagerItemViewModel.HasAssignedProduct();
        }

        public bool IsFilterActive
        {
            get { return _isFilterActive; }
            set
            {
                // The setter notifies and requests filtering even when the value is unchanged.
                _isFilterActive = value;
                OnPropertyChanged("IsFilterActive");
                RequestFilterData();
            }
        }

        private void RequestFilterData()
        {
        }

        public override void LoadData(bool isInitialLoad, DoWorkEventArgs doWorkArgs)
        { 
            doWorkArgs.Result = _queryService.GetDetailLoadlistOfCalcProject(_calcProjectId);
        }

        public override void Update(RunWorkerCompletedEventArgs completedArgs)
        {
            // The result must be an IList of LoadlistItemDetailDTO. A null or differently typed
            // result keeps the old rows and raises no LoadListChanged.
            var loadListItemDetailDTOs = completedArgs?.Result as IList<LoadlistItemDetailDTO>;
            if (loadListItemDetailDTOs == null)
            {
                return;
            }
            // Sorted by LoadName ascending. Each item keeps a reference to this manager. The full
            // list and the shown list hold the same rows.
            _loadlistItemsViewModels = new ObservableCollection<LoadlistManagerItemsViewModel>(loadListItemDetailDTOs.OrderBy(x => x.LoadName).Select(x => new LoadlistManagerItemsViewModel(x, this)));
            // The shown list starts as a new collection over the same row instances as the full
            // list.
            LoadlistItemViewModels = new ObservableCollection<LoadlistManagerItemsViewModel>(_loadlistItemsViewModels);

            LoadListChanged?.Invoke(this, null);
            RequestFilterData();
        }
    }
}
