/*
 * Drives the details pane of one calculation project: it holds the project's products and
 * documents, tracks the selected product, and opens dialogs for the bill of material, project
 * analysis, operating ranges, and document viewing or export. A project-selection event sets the
 * project id, clears the selection and calls Refresh. LoadData then gathers products, documents
 * and the selected product id into a LoadInfo, and Update(RunWorkerCompletedEventArgs) rebuilds
 * the lists from it and reselects a product. Each selection change passes the outgoing product to
 * the calculation service and publishes the new one. The channel number from channel events feeds
 * the TTM check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;

using DALDAREL.Core.Base.Utilities;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;

using Microsoft.Practices.Prism.Events;

using Microsoft.Win32;

using Report_Viewer.Calculation.Bom;
using Report_Viewer.Calculation.Events;
using Report_Viewer.Calculation.ProjectAnalysis;
using Report_Viewer.Calculation.Services;

using DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

using Action = System.Action;

namespace Report_Viewer.Calculation
{
    public class CalcProjectDetailsViewModel : WorkspaceViewModel
    {
        private readonly ICalculationQueryService _queryService;
        private readonly IDialogUtility _dialogUtility;
        private readonly AbstractCalculationService _calculationService;
        private readonly IViewModelFactory _factory;
        private readonly IFileService _fileService;

        public CalcProjectDetailsViewModel(IEventAggregator aggregator, ICalculationQueryService calculationQueryService, IDialogUtility dialogUtility,
            AbstractCalculationService calculationService, IViewModelFactory factory, IFileService fileService)
        {
            _eventAggregator = aggregator;
            _dialogUtility = dialogUtility;
            _calculationService = calculationService;
            _factory = factory;
            _queryService = calculationQueryService;
            _fileService = fileService;
            // The products collection starts empty, so CalcProducts is not null before the first
            // load, while Documents stays null until Update runs.
            _calcProducts = new ObservableCollection<CalcProductListItemViewModel>();
            _eventAggregator.GetEvent<CalcProjectSelectionChangedEvent>().Subscribe(OnCalcProjectSelectionChanged);
            _eventAggregator.GetEvent<ChannelSelectionChangedEvent>().Subscribe(OnChannelSelected);
        }

        public ICommand OpenBomCommand
        {
            get
            {
                // A new command is built on each read and has no CanExecute, so the dialog opens
                // with whatever CalcProjectId holds, even null.
                return new RelayCommand(param => this.OnOpenBom());
            }
        }

        private void OnOpenBom()
        {
            var bomViewModel = new BomViewModel(_queryService, CalcProjectId);
            _dialogUtility.Show(bomViewModel, "Bill of material", "", DialogSizeEnum.Medium, DialogButtonsEnum.OkCancel);
        }

        /// <summary>
        /// Channel number used by CheckTTMDataAvailable; it starts at 1 and in this class changes
        /// only in OnChannelSelected.
        /// </summary>
        private int _currentSelectedChannelNumber = 1;

        public string CalcProjectId
        {
            get
            {
                return _calcProject;
            }
            private set
            {
                _calcProject = value;
                // Every project id change is mirrored into RoleAttachedObjectId.
                RoleAttachedObjectId = _calcProject;
            }
        }

        private void OnCalcProjectSelectionChanged(CalcProjectSelectionPayload calcProject)
        {
            CalcProjectId = calcProject.ProjectId;
            // Clearing the selection before Refresh means LoadData records no selected id, so
            // Update selects the first product of the new project by name. Clearing also hands the
            // old product to the calculation service and publishes a null product if one was
            // selected.
            SelectedCalcProduct = null;
            Refresh();
        }

        private void OnChannelSelected(ChannelSelectionPayload channelSelectionPayload)
        {
            _currentSelectedChannelNumber = channelSelectionPayload.ChannelNumber;
        }
        
        public ICommand OpenProjectAnalysisCommand
        {
            get
            {
                return new RelayCommand(param => OnOpenProjectAnalysis());
            }
        }

        private void OnOpenProjectAnalysis()
        {
            var projectAnalysisViewModel = _factory.CreateProjectAnalysisViewModel();
            
            projectAnalysisViewModel.Refresh();
            _dialogUtility.Show(projectAnalysisViewModel, "Project Analysis", String.Empty, DialogSizeEnum.LeftRight, DialogButtonsEnum.Ok);
        }

        public void Unsubscribe()
        {
            _eventAggregator.GetEvent<CalcProjectSelectionChangedEvent>().Unsubscribe(OnCalcProjectSelectionChanged);
        }

        private string _calcProject;
        private readonly IEventAggregator _eventAggregator;
        private ObservableCollection<CalcProductListItemViewModel> _calcProducts;
        private CalcProductListItemViewModel _selectedCalcProduct;
        private ObservableCollection<CalcProjectDocumentOverviewDTO> _documents;

        public ObservableCollection<CalcProductListItemViewModel> CalcProducts
        {
            get
            {
                return _calcProducts;
            }
            set
            {
                _calcProducts = value;
                OnPropertyChanged("CalcProducts");
            }
        }

        public CalcProductListItemViewModel SelectedCalcProduct
        {
            get
            {
                return _selectedCalcProduct;
            }
            set
            {
                // A channel item comes in from the view's channel lists. Its channel number is
                // published, and the selection is then set back to the product entry with the same
                // Id, so the product list shows a product, not a channel. First throws if no entry
                // has that Id.
                if(value is ChannelListItemViewModel channelViewModel)
                {
                    // The channel belongs to the product already selected, so no product switch
                    // and no product event happen, only the channel event.
                    if (channelViewModel.CalcProduct.Id == SelectedCalcProduct?.Id)
                    {
                        _eventAggregator.GetEvent<CalcProductChannelSelectedEvent>()
                            .Publish(channelViewModel.ChannelNumber);
                        _selectedCalcProduct = CalcProducts.First(x => x.Id == _selectedCalcProduct.Id);
                        OnPropertyChanged("SelectedCalcProduct");
                        return;
                    }
                    // For a different product, the selection is switched first, which updates the
                    // calculation service and publishes the product, and then the channel is
                    // published. The TTM check is not run on this path.
                    SetNewProductSelection(channelViewModel);
                    _eventAggregator.GetEvent<CalcProductChannelSelectedEvent>()
                        .Publish(channelViewModel.ChannelNumber);
                    _selectedCalcProduct = CalcProducts.First(x => x.Id == _selectedCalcProduct.Id);
                    OnPropertyChanged("SelectedCalcProduct");
                    return;
                }
                // A plain product entry or null switches the selection and then republishes
                // whether TTMs exist for the current channel.
                SetNewProductSelection(value);
                CheckTTMDataAvailable();
            }
        }

        private void CheckTTMDataAvailable()
        {
            if (_selectedCalcProduct == null)
            {
                return;
            }
            // The TTM query exists only on ReportQueryService; with any other query service, no
            // SimulationButtonEvent is published.
            if (!(_queryService is ReportQueryService reportQueryService))
            {
                return;
            }
            // For example, with project P, product X and the default channel 1, true is published
            // if at least one TTM comes back.
            var ttms =
                reportQueryService.GetTtmsOfChannel(_calcProject, _selectedCalcProduct.Id,
                    _currentSelectedChannelNumber);
            _eventAggregator.GetEvent<SimulationButtonEvent>().Publish(ttms.Any());
        }

        private void SetNewProductSelection(CalcProductListItemViewModel newProductSelection)
        {
            // The outgoing product's DTO goes to the calculation service before the switch.
            // Reselecting the same entry still passes that entry's DTO to Update.
            var previousSelection = _selectedCalcProduct;
            if (previousSelection != null)
            {
                var previousProduct = previousSelection.CalcProduct;
                _calculationService.Update(previousProduct);
            }

            _selectedCalcProduct = newProductSelection;
            OnPropertyChanged("SelectedCalcProduct");

            // The error dialog is shown after the selection is set and lists the messages one per
            // line; it does not undo the selection.
            if (_selectedCalcProduct != null && _selectedCalcProduct.CalcProduct.HasErrors)
            {
                string message = string.Join(Environment.NewLine, _selectedCalcProduct.CalcProduct.ErrorMessages);
                _dialogUtility.Show(message, "CalcProduct " + _selectedCalcProduct.Name + " has errors", DialogButtonsEnum.Ok);
            }

            if (_selectedCalcProduct != null)
            {
                CalcProductDTO currentProduct = newProductSelection.CalcProduct;
                _eventAggregator.GetEvent<CalcProductSelectedEvent>().Publish(currentProduct);
            }

            // A null product is published only when moving from a product to none; moving from
            // null to null publishes nothing.
            if (previousSelection != null && _selectedCalcProduct == null)
            {
                _eventAggregator.GetEvent<CalcProductSelectedEvent>().Publish(null);
            }
        }

        public bool HasSelectedProduct => _selectedCalcProduct != null;

        public ObservableCollection<CalcProjectDocumentOverviewDTO> Documents
        {
            get
            {
                return _documents;
            }
            set
            {
                _documents = value;
                OnPropertyChanged("Documents");
            }
        }

        public CalcProjectDocumentOverviewDTO SelectedDocument { get; set; }

        public ICommand EditOperatingRangesCommand
        {
            get
            {
                // The command is enabled only while a project id is set.
                return new RelayCommand(param => EditOperatingRanges(), param => !string.IsNullOrEmpty(CalcProjectId));
            }
        }

        private void EditOperatingRanges()
        {
            var operatingRanges = _queryService.GetCalcProjectSettings(CalcProjectId).OperatingRanges;
            // The dialog's view model is read-only and its Save returns false; nothing is stored
            // here after the dialog closes.
            var editOperatingRangesVM = new OperatingRangesViewModel(operatingRanges, _dialogUtility);
            _dialogUtility.Show(editOperatingRangesVM, "Operating Ranges", "", DialogSizeEnum.Medium, DialogButtonsEnum.Ok);
        }

        public ICommand ShowFullscreenCommand
        {
            get
            {
                return new RelayCommand(param => FullScreen(), param => SelectedDocument != null);
            }
        }

        private void FullScreen()
        {
            var dataDocument = SelectedDocument;
            // The document is read from the project's file folder by its Name and copied to the
            // temp folder under a name prefixed with a new SystemGuid value. Each open therefore
            // gets a distinct target, which File.Copy needs because it does not overwrite. The
            // copy is then passed to Process.Start.
            var exportPath = Path.Combine(CalcProjectId.GetPathToFiles(), dataDocument.Name);
            var targetPath = Path.Combine(Path.GetTempPath(), SystemGuid.NewGuid().ToString() + "_" + dataDocument.Name);
            File.Copy(exportPath, targetPath);
            System.Diagnostics.Process.Start(targetPath);
        }

        public ICommand ExportDocumentCommand
        {
            get
            {
                return new RelayCommand(param => ExportDocument(), param => SelectedDocument != null);
            }
        }

        private void ExportDocument()
        {
            // The curve is fetched by the selected document's Id, and its Name is proposed as the
            // file name. Cancelling or clearing the name writes nothing.
            var zthCurve = _queryService.GetZthCurve(SelectedDocument.Id);
            SaveFileDialog dlg = new SaveFileDialog()
            {
                Title = "Save File",
                FileName = zthCurve.Name
            };

            var result = dlg.ShowDialog();
            if (result != true || string.IsNullOrEmpty(dlg.FileName))
            {
                return;
            }

            _fileService.ByteArrayToFile(zthCurve.Content, dlg.FileName);
        }

        public override void LoadData(bool isInitialLoad, DoWorkEventArgs doWorkArgs)
        {
            // With no project id, the LoadInfo keeps null lists and no selected id, and Update
            // turns these into empty lists. Otherwise the current product's Id is kept so Update
            // can reselect it after the reload.
            var loadInfo = new LoadInfo();
            if (!string.IsNullOrEmpty(CalcProjectId))
            {
                loadInfo.CalcProducts = _queryService.GetCalcProducts(CalcProjectId);
                loadInfo.Documents = _queryService.GetCalcProjectDocumentsOverview(CalcProjectId).ToList();

                if (SelectedCalcProduct != null)
                {
                    loadInfo.SelectedProductId = SelectedCalcProduct.Id;
                }
            }
            doWorkArgs.Result = loadInfo;
        }

        public override void Update(RunWorkerCompletedEventArgs completedArgs)
        {
            // A null args object or anything other than a LoadInfo in Result leaves the current
            // lists untouched.
            var info = completedArgs?.Result as LoadInfo;
            if (info == null)
            {
                return;
            }

            var calcProductDTOs = info.CalcProducts ?? Enumerable.Empty<CalcProductDTO>();

            // Documents is null when no project id was set, and an empty list is used instead.
            Documents = new ObservableCollection<CalcProjectDocumentOverviewDTO>((info.Documents ?? Enumerable.Empty<CalcProjectDocumentOverviewDTO>()).OrderBy(x => x.Name));

            // Products are sorted by Name. For example, reloaded names C, A, B give A, B, C; a
            // saved Id of B reselects B, and a saved Id no longer present selects A.
            CalcProducts =
                       new ObservableCollection<CalcProductListItemViewModel>(
                          calcProductDTOs.Select(x => new CalcProductListItemViewModel(x)).OrderBy(x => x.Name));
            OnPropertyChanged("CalcProducts");
            // The calculation service receives the whole reloaded DTO list before a product is
            // reselected.
            _calculationService.Reset(calcProductDTOs.ToList());
            // If the previously selected product is no longer in the reloaded list, the first product is selected.
            // An empty list leaves the selection null.
            SelectedCalcProduct = (!string.IsNullOrEmpty(info.SelectedProductId) ? CalcProducts.FirstOrDefault(x => x.Id == info.SelectedProductId) : null) ?? CalcProducts.FirstOrDefault();
        }

        public void Update(string calcProductId)
        {
            // SingleOrDefault throws if two entries share the Id.
            var calcProduct = CalcProducts.SingleOrDefault(x => x.CalcProduct.Id == calcProductId);
            var isNew = false;
            if (calcProduct == null)
            {
                // An unknown product is fetched with a default ProductInfo and appended at the
                // end, not in name order. It is selected only after the calculation service has
                // received it.
                calcProduct = new CalcProductListItemViewModel(_queryService.GetCalcProduct(calcProductId, default(ProductInfo)));
                CalcProducts.Add(calcProduct);
                isNew = true;
            }
            else
            {
                ProductParameterDTO productParameterDTO = null;
                // The current product info is passed to the query. If the returned product has an
                // empty ProductInfo, the earlier ProductParameter is put back.
                var productInfo = default(ProductInfo);
                if (calcProduct.CalcProduct != null)
                {
                    productParameterDTO = calcProduct.CalcProduct.ProductParameter;
                    productInfo = productParameterDTO.ProductInfo;
                }
                // Assigning CalcProduct rebuilds that entry's channel list and raises Name, Id and
                // Channels changes.
                calcProduct.CalcProduct = _queryService.GetCalcProduct(calcProductId, productInfo);
                if (productParameterDTO != null)
                {
                    var newProductInfo = calcProduct.CalcProduct.ProductParameter.ProductInfo;
                    if (newProductInfo.IsEmpty)
                    {
                        calcProduct.CalcProduct.ProductParameter = productParameterDTO;
                    }
                }
            }

            // On both paths, the calculation service gets the freshly fetched DTO.
            _calculationService.Update(calcProduct.CalcProduct);
            if (isNew)
            {
                SelectedCalcProduct = calcProduct;
            }
        }


        /// <summary>
        /// Carries results from LoadData to Update(RunWorkerCompletedEventArgs) through the work
        /// arguments' Result.
        /// </summary>
        private class LoadInfo
        {
            public IEnumerable<CalcProductDTO> CalcProducts
            {
                get;
                set;
            }

            public IEnumerable<CalcProjectDocumentOverviewDTO> Documents { get; set; }

            public string SelectedProductId { get; set; }
        }
    }
}
