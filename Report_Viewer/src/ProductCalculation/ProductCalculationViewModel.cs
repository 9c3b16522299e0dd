/*
 * Coordinates the product calculation workspace around its child view models: parameters, channel
 * wiring, block diagram, two chart configurations and results. It reacts to aggregator events.
 * Selecting a calc product pushes its id to the wiring, resets the tabs, redraws the block diagram
 * and matches SelectedProduct against AllProducts. Selecting a channel retitles the view and
 * redraws both charts for that channel number. Opening a TTM simulation loads the channel's TTM
 * files and either opens a scenario dialog or starts a plugin on one file. AllProducts must be
 * loaded through LoadProjects before product selection can succeed.
 */
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.ProductCalculation.Charts;
using Report_Viewer.Calculation.ProductCalculation.Results;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;
using Report_Viewer.Calculation.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using Report_Viewer.Calculation.Ttm;

namespace Report_Viewer.Calculation.ProductCalculation
{
    public class ProductCalculationViewModel : WorkspaceViewModel
    {
        #region private fields

        private readonly CalculationParametersViewModel _calculationParameters;
        private readonly ChannelWiringCalcViewModel _channelWiringCalc;
        private readonly BlockDiagram.BlockDiagramViewModel _blockDiagram;
        private readonly ChartConfigurationViewModel _chartConfigurationA;
        private readonly ChartConfigurationViewModel _chartConfigurationB;
        private readonly IDialogUtility _dialogUtility;
        private readonly IEventAggregator _eventAggregator;
        private readonly Services.AbstractCalculationService _calculationService;
        private readonly ResultsViewModel _results;
        private readonly Services.IViewModelFactory _viewModelFactory;
        private readonly ICalculationQueryService _calculationQueryService;

        private ObservableCollection<ProductInfo> _allProducts;
        private Visibility _chartVisibility;

        private bool _isCalculateSearchEnabled;
        private bool _isCalculationEnabled;

        private Visibility _isExecuteSearchVisiblity;

        private bool _isProductNameEditable;
        private ProductInfo _selectedProduct;
        private ResultsViewModel _selectedResultsViewModel;

        private int _selectedTabIndex;

        /// <summary>
        /// A null value means no channel is chosen for the charts; SelectProduct clears it and
        /// OnChannelSelected sets it.
        /// </summary>
        private int? _currentSelectedChannelNumber;

        /// <summary>
        /// This is separate from the public SelectedCalcProduct auto-property. The event handlers
        /// read and write this field, not that property.
        /// </summary>
        private ProductInfo _selectedCalcProduct;

        private ProductInfo _tempSelectedProduct;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor. Stores the child view models and services and
        /// subscribes to the calculation events.
        /// </summary>
        public ProductCalculationViewModel(IEventAggregator eventAggregator,
            ChannelWiringCalcViewModel channelWiringCalc, ChartConfigurationViewModel chartConfigurationA,
            ResultsViewModel resultsViewModel,
            ChartConfigurationViewModel chartConfigurationB, CalculationParametersViewModel calculationParameters,
            Services.AbstractCalculationService calculationService,
            Services.IViewModelFactory viewModelFactory, IDialogUtility dialogUtility,
            ICalculationQueryService calculationQueryService, BlockDiagram.BlockDiagramViewModel blockDiagramViewModel)
        {
            _dialogUtility = dialogUtility;
            _viewModelFactory = viewModelFactory;
            _calculationService = calculationService;

            //copy values to private properties
            _eventAggregator = eventAggregator;
            _calculationQueryService = calculationQueryService;
            _channelWiringCalc = channelWiringCalc;
            _chartConfigurationA = chartConfigurationA;
            _chartConfigurationB = chartConfigurationB;
            _calculationParameters = calculationParameters;
            _results = resultsViewModel;
            _blockDiagram = blockDiagramViewModel;

            // Called before the subscriptions so the public CalculationParameters, ChannelWiring
            // and SelectedResultsViewModel already point to the injected children.
            OnSwitchViews();

            _eventAggregator.GetEvent<Events.ChannelSelectionChangedEvent>()
                .Subscribe(OnChannelSelected);

            _eventAggregator.GetEvent<Events.CalcProductSelectedEvent>()
                .Subscribe(OnCalcProductSelected);

            _eventAggregator.GetEvent<Events.CalcProjectSelectionChangedEvent>()
                .Subscribe(OnSelectedCalcProjectChanged);

            _eventAggregator.GetEvent<Events.OpenTtmSimulationEvent>()
                .Subscribe(OnOpenTTMSimulation);
        }

        #endregion

        /// <summary>
        /// Writes the public auto-property, not the _selectedCalcProduct field used by the other
        /// handlers.
        /// </summary>
        private void OnSelectedCalcProductChanged(ProductInfo productInfo) => SelectedCalcProduct = productInfo;

        #region public properties

        public WorkspaceViewModel BlockDiagram => _blockDiagram;

        private void OnSelectedCalcProjectChanged(Events.CalcProjectSelectionPayload selectedCalcProject)
        {
            // The same project id also goes to the wiring view model and selects the calculation
            // parameters preset, so all three stay on one project.
            SelectedCalcProject = selectedCalcProject.ProjectId;
            _channelWiringCalc.SelectedCalcProject = selectedCalcProject.ProjectId;
            _calculationParameters.SetCalculationPreset(selectedCalcProject.ProjectId);
        }

        /// <summary>
        /// Applies the flag to this view model and both editable children. The results, charts and
        /// block diagram keep their own state.
        /// </summary>
        public void SetReadOnlyState(bool setToReadOnly)
        {
            IsReadOnly = setToReadOnly;
            CalculationParameters.IsReadOnly = setToReadOnly;
            _channelWiringCalc.IsReadOnly = setToReadOnly;
        }


        public CalculationParametersViewModel CalculationParameters { get; private set; }

        public AbstractChannelWiringViewModel ChannelWiring { get; private set; }

        public IEventAggregator EventAggregatorInstance => _eventAggregator;

        public WorkspaceViewModel ChartB => _chartConfigurationB.SelectedChart;

        public Visibility ChartVisibility
        {
            get { return _chartVisibility; }
            set
            {
                _chartVisibility = value;
                OnPropertyChanged(nameof(ChartVisibility));
            }
        }

        public WorkspaceViewModel ChartA => _chartConfigurationA.SelectedChart;

        public ResultsViewModel SelectedResultsViewModel
        {
            get { return _selectedResultsViewModel; }
            set
            {
                _selectedResultsViewModel = value;
                OnPropertyChanged(nameof(SelectedResultsViewModel));
            }
        }

        /// <summary>
        /// Command to switch between ChannelWiring and Parameters and Results tabs
        /// </summary>
        public ICommand SwitchViewsCommand => new RelayCommand(param => OnSwitchViews());

        public Visibility IsExecuteSearchVisiblity
        {
            get { return _isExecuteSearchVisiblity; }
            set
            {
                _isExecuteSearchVisiblity = value;
                OnPropertyChanged(nameof(IsExecuteSearchVisiblity));
            }
        }

        /// <summary>
        /// Both product name visibilities come from the same flag through different converters.
        /// </summary>
        public Visibility IsProductNameVisibility =>
            _isProductNameEditable.BoolToVisibilityCollapsedConverter();

        public Visibility IsProductNameEditableVisibility => _isProductNameEditable.BoolToVisibilityConverter();

        public bool IsProductNameEditable
        {
            get => _isProductNameEditable;
            set
            {
                _isProductNameEditable = value;
                OnPropertyChanged(nameof(IsProductNameEditable));
                OnPropertyChanged(nameof(IsProductNameEditableVisibility));
            }
        }


        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                _selectedTabIndex = value;
                OnPropertyChanged(nameof(SelectedTabIndex));
            }
        }

        public bool IsCalculateSearchEnabled
        {
            get { return _isCalculateSearchEnabled; }
            set
            {
                _isCalculateSearchEnabled = value;
                OnPropertyChanged(nameof(IsCalculateSearchEnabled));
            }
        }

        public bool IsCalculationEnabled
        {
            get { return _isCalculationEnabled; }
            set
            {
                _isCalculationEnabled = value;
                OnPropertyChanged(nameof(IsCalculationEnabled));
            }
        }

        public ProductInfo SelectedProduct
        {
            get { return _selectedProduct; }
            set
            {
                _selectedProduct = value;
                OnPropertyChanged(nameof(SelectedProduct));

                // Runs on every assignment through this setter, even when the same product is set
                // again. SelectProduct writes the backing field instead and so skips this call.
                PublishProductSelectedForCalculationEvent();
            }
        }

        public ProductInfo TempSelectedProduct
        {
            get { return _tempSelectedProduct; }
            set
            {
                _tempSelectedProduct = value;
                OnPropertyChanged(nameof(TempSelectedProduct));
            }
        }

        public ObservableCollection<ProductInfo> AllProducts
        {
            get { return _allProducts; }
            set
            {
                _allProducts = value;
                OnPropertyChanged(nameof(AllProducts));
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// The title is built from the selected product's name before the channel is stored and the
        /// charts redrawn.
        /// </summary>
        private void OnChannelSelected(Events.ChannelSelectionPayload channelSelectionPayload)
        {
            // The title uses the stored calc product's name, for example "Calculation View for A1
            // - Channel 3".
            SetDisplayName(_selectedCalcProduct.Name, channelSelectionPayload.ChannelNumber);
            _currentSelectedChannelNumber = channelSelectionPayload.ChannelNumber;

            // Storing the channel number first lets the draw method pick it up; the same number
            // stays in use until SelectProduct clears it.
            DrawChartsWithCurrentSelectedChannelNumber();
        }

        private void OnRequestFilter(string s)
        {
        }

        public ProductInfo SelectedCalcProduct { get; set; }

        public string SelectedCalcProject { get; set; }

        public string GuidForProducts { get; private set; }

        /// <summary>
        /// OpenTTMSimulation in Scenario Manager.
        /// </summary>
        private void OnOpenTTMSimulation(int selectedChannel)
        {
            try
            {
                if (!_selectedCalcProduct.IsEmpty)
                {
                    
                }
                else
                {
                    new ProductInfo(GuidForProducts, _selectedProduct.Name);
                }

                var productAndChannel = $"{_selectedCalcProduct}_{selectedChannel}";

                // Looks up the TTM file names for the selected project, calc product and channel;
                // each name is used later as a file name under the project's TTM folder.
                var ttms = _calculationQueryService.GetTtmsOfChannel(this.SelectedCalcProject, _selectedCalcProduct.Id, selectedChannel);
                                

                string selectedSimulation = null;

                // With no TTM files there is nothing to choose or open, so the user is told and
                // the handler stops.
                if (ttms.Count == 0)
                {
                    _dialogUtility.Show("channel has no simulations", "no ttm data found",
                          DialogButtonsEnum.Ok);
                    return;
                }

                var scenariosForSimulations = new Dictionary<string, ScenarioDTO>();
                try
                {
                    // If this lookup throws, the error goes to the console and the empty
                    // dictionary stays, so the flow continues as if no scenarios existed.
                    scenariosForSimulations = _calculationQueryService.GetScenarios(ttms, SelectedCalcProject);
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex);
                }

                //if no scenario simulations select dialog for ttms
                if (!scenariosForSimulations.Any())
                {
                    // Without scenarios a single file is opened directly. Only two or more files
                    // need the user to pick one.
                    if (ttms.Count > 1)
                    {
                        //ttmSimulationListViewModel
                        var ttmSimulationListViewModel = _viewModelFactory.CreateTtmSimulationListViewModel(ttms);
                        // Cancel ends the handler without opening anything.
                        var result = _dialogUtility.Show(ttmSimulationListViewModel, "Select Scenario");
                        if (result == DialogResultEnum.Cancel)
                        {
                            return;
                        }
                        else
                        {

                            // If the user closed the list without selecting an entry, this is null
                            // and the empty-name check below ends the handler.
                            selectedSimulation = ttmSimulationListViewModel.SelectedSimulation?.TtmFileName;
                        }

                    }
                    else
                    {
                        // Exactly one TTM file here, so it is taken without asking.
                        selectedSimulation = ttms.First();
                    }

                     

                    if (string.IsNullOrEmpty(selectedSimulation))
                    {
                        return;
                    }

                    // Builds the path from the project's TTM folder plus the chosen file name,
                    // then converts it with PreparePathToTtmFile.
                    var relativeTtmPath = System.IO.Path.Combine(this.SelectedCalcProject.GetPathToTtmFiles(),selectedSimulation);
                    var path = relativeTtmPath.PreparePathToTtmFile();                    
                    
                    
                    // An empty prepared path means the file could not be resolved, so the plugin
                    // is not started.
                    if (string.IsNullOrEmpty(path))
                    {
                        DialogUtility.Instance.Show("no simulations found for this channel", "no ttm data found",
                          DialogButtonsEnum.Ok);
                        return;
                    }                    

                   var pluginStartupService = new PluginStartupService(_dialogUtility);
                   pluginStartupService.StartPlugin(path);
                    
                }
                else
                {
                    // Create a new Vm.
                    var scenarioManagerViewModel = _viewModelFactory.CreateScenarioManagerViewModel(ttms, SelectedCalcProject);

                    // When scenarios exist, the scenario manager gets all TTM names of the channel
                    // instead of a single file, shown in a large dialog.
                    _dialogUtility.Show(scenarioManagerViewModel, "Scenario", string.Empty, DialogSizeEnum.Large);
                    
                }               
            }

            catch (System.Exception ex)
            {
                // Any failure in the steps above, including the TTM lookup, ends up here and only
                // shows the exception message.
                _dialogUtility.Show(ex.Message, "TTM could not be opened.");
            }
        }

        /// <summary>
        /// Draw Charts with already resolved CurrentSelectedChannelNumber property.
        /// </summary>
        private void DrawChartsWithCurrentSelectedChannelNumber()
        {
            // No channel yet, or it was cleared by a product change, so both charts keep their
            // current content.
            if (_currentSelectedChannelNumber == null)
            {
                return;
            }

            var channelNumber = _currentSelectedChannelNumber.Value;

            _chartConfigurationA.DrawChart(channelNumber);
            _chartConfigurationB.DrawChart(channelNumber);
            // The charts are redrawn before the notifications, so ChartA, ChartB and their names
            // are read again after drawing.
            RaisePropertyChangedForCharts();
        }

        /// <summary>
        /// RaisePropertyChanged for all charts
        /// </summary>
        private void RaisePropertyChangedForCharts()
        {
            OnPropertyChanged(nameof(ChartA));
            OnPropertyChanged(nameof(ChartB));
            OnPropertyChanged(nameof(ChartAName));
            OnPropertyChanged(nameof(ChartBName));
        }

        /// <summary>
        /// Display name of chart in dock manager
        /// </summary>
        public string ChartAName => ChartA?.DisplayName ?? "Chart A";

        /// <summary>
        /// Display name of chart in dock manager
        /// </summary>
        public string ChartBName => ChartB?.DisplayName ?? "Chart B";

        /// <summary>
        /// OnCalcProductSelected
        /// </summary>
        private void OnCalcProductSelected(CalcProductDTO calcProduct)
        {
            // A null payload is ignored, so the current product, wiring and diagram stay as they
            // are.
            if (calcProduct == null)
            {
                return;
            }
            // The wiring gets the new product id before OnSwitchViews resets the tabs and title.
            _channelWiringCalc.SelectedCalcProduct = calcProduct.Id;
            OnSwitchViews();

            // The block diagram needs both the product id and the project set earlier by
            // OnSelectedCalcProjectChanged.
            _blockDiagram.DrawChart(calcProduct.Id, SelectedCalcProject);

            // Stores a new ProductInfo with only the calc product's id and name, which
            // OnChannelSelected uses for the title and OnOpenTTMSimulation uses for the TTM
            // lookup.
            _selectedCalcProduct = new ProductInfo(calcProduct.Id, calcProduct.Name);
            // Matches the product inside the calc product against AllProducts; this throws if that
            // list does not contain its id.
            SelectProduct(calcProduct.ProductInfo);

            // bind DisplayVm
            _channelWiringCalc.SetCalcProduct(calcProduct);
        }

        private void OnProductSelected(ProductInfo productInfo)
        {
            // The release-state result is not kept; selection continues with the given product.
            _calculationQueryService.GetProductReleaseState(productInfo);
            SelectProduct(productInfo);            
        }

        private void SelectProduct(ProductInfo productInfo)
        {
            //clear saved channel number for charts when product is selected 
            _currentSelectedChannelNumber = null;

            // When the ids already match, only the change notification below is raised.
            if (SelectedProduct.Id != productInfo.Id)
            {
                var element = AllProducts.First(w => w.Id == productInfo.Id);
                // Writing the field bypasses the SelectedProduct setter, so
                // PublishProductSelectedForCalculationEvent is not called. The instance taken from
                // AllProducts is stored, not the passed one, so list bindings compare by reference
                // correctly.
                _selectedProduct = element;

                TempSelectedProduct = element;
                _allProducts.FirstOrDefault(x => x.Id == TempSelectedProduct.Id);
                OnPropertyChanged(nameof(SelectedProduct));
            }

            OnPropertyChanged(nameof(SelectedProduct));
        }

        private void OnSwitchViews()
        {
            // Reassigns the injected children to the public properties. These auto-properties do
            // not notify on their own, which is why ChannelWiring and CalculationParameters are
            // announced explicitly below.
            SelectedResultsViewModel = _results;
            SelectedResultsViewModel.UpdateCheckBox();
            CalculationParameters = _calculationParameters;
            ChannelWiring = _channelWiringCalc;

            // Resets the workspace: first tab selected, charts shown, search hidden, search
            // enabled and calculation disabled.
            IsExecuteSearchVisiblity = Visibility.Collapsed;
            SelectedTabIndex = 0;
            ChartVisibility = Visibility.Visible;

            IsCalculateSearchEnabled = true;
            IsCalculationEnabled = false;

            // Resets the title to the product name only, dropping any channel suffix added by
            // OnChannelSelected.
            SetDisplayName(SelectedProduct.Name);

            OnPropertyChanged(nameof(ChannelWiring));
            OnPropertyChanged(nameof(CalculationParameters));
            OnPropertyChanged(nameof(IsProductNameVisibility));
            OnPropertyChanged(nameof(IsProductNameEditableVisibility));
            OnRequestFilter(string.Empty);
        }

        private void PublishProductSelectedForCalculationEvent()
        {
        }

        /// <summary>
        /// Selects the product with the given name.
        /// </summary>
        /// <param name="selectedProductName">Name of the product to select</param>
        public void SetProductName(string selectedProductName)
        {
            // Goes through the setter, so the publish hook runs. It throws if no product in
            // AllProducts has exactly this name, and with duplicate names the first match wins.
            SelectedProduct = AllProducts.First(x => x.Name == selectedProductName);
        }

        public void UnsubscribeEvents()
        {
            // Detaches the handlers added in the constructor and then lets the results and wiring
            // children detach theirs.
            _eventAggregator.GetEvent<Events.ChannelSelectionChangedEvent>().Unsubscribe(OnChannelSelected);
            _eventAggregator.GetEvent<Events.CalcProductSelectedEvent>().Unsubscribe(OnCalcProductSelected);
            _eventAggregator.GetEvent<Events.OpenTtmSimulationEvent>().Unsubscribe(OnOpenTTMSimulation);

            _results.UnsubscribeEvents();
            _channelWiringCalc.UnsubscribeEvents();
        }

        protected override void OnRequestClose()
        {
            // Base close handling runs first, then the event handlers are detached.
            base.OnRequestClose();
            UnsubscribeEvents();
        }

        private void SetDisplayName(string productName)
        {
            // The base title is set on every call, so repeated calls never stack suffixes.
            DisplayName = "Calculation View";
            if (!string.IsNullOrEmpty(productName))
            {
                // An empty or null product name leaves just "Calculation View"; a name A1 gives
                // "Calculation View for A1".
                DisplayName = DisplayName + " for " + productName;
            }

            OnPropertyChanged(nameof(DisplayName));
        }

        private void SetDisplayName(string productName, int channel)
        {
            SetDisplayName(productName);
            // Appends the channel to the product title, for example "Calculation View for A1 -
            // Channel 3".
            DisplayName = DisplayName + " - Channel " + channel;
            OnPropertyChanged(nameof(DisplayName));
        }

        public void LoadProjects(string selectedCalcProject) //projectId
        {
            // Replaces AllProducts with new ProductInfo objects holding only the id and name of
            // each calc product's product. The setter raises the notification, and SelectProduct
            // and SetProductName search this list.
            AllProducts = new ObservableCollection<ProductInfo>(
                _calculationQueryService.GetCalcProducts(selectedCalcProject).Select(
                x =>                
                    new ProductInfo(x.ProductInfo.Id, x.ProductInfo.Name)
            ));
        }

        #endregion
    }
}
