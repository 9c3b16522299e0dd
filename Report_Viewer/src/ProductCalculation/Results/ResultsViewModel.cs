using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using log4net;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.Events;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using Report_Viewer.Calculation.Services;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.ProductCalculation.Results
{
    /// <summary>
    /// Results panel state. It reacts to channel, project and product selection events and also
    /// drives the TINA link loading and the Kilis hand-off.
    /// </summary>
    public class ResultsViewModel : WorkspaceViewModel
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        private const string DefaultTitle = "No Channel Selected";
        private readonly IEventAggregator _eventAggregator;
        private readonly AbstractCalculationService _calculationService;
        private readonly IViewModelFactory _viewModelFactory;
        private readonly ICalculationQueryService _queryService;
        private int _channelNumber;
        
        /// <summary>
        /// Never reassigned, so GetResultGroups always returns an empty sequence.
        /// </summary>
        private IList<ResultGroup> _resultGroups = new List<ResultGroup>(0);
        private ObservableCollection<ResultGroupViewModel> _resultGroupViewModels;
        private string _resultTitle;
        private RelayCommand _updateFormula;
        private RelayCommand _scenarioManagerCommand;
        private bool _simulationButtonEnabled;
        private RelayCommand _openZthCalculatorCommand;
        private KilisResult _kilisResult;
        private TinaLinkImportService _tinaLinkImportService;
        private List<TinaViewModel> _tinaLinks = new List<TinaViewModel>();
        private string _productName;
        private string _calcProductName;
        private bool _isTinaLinksAvailable;

        public ResultsViewModel(IEventAggregator eventAggregator, AbstractCalculationService calculationService, IViewModelFactory viewModelFactory, ICalculationQueryService queryService)
        {
            _queryService = queryService;
            eventAggregator.GetEvent<ChannelSelectionChangedEvent>().Subscribe(OnChannelSelected);
            eventAggregator.GetEvent<CalcProjectSelectionChangedEvent>().Subscribe(OnCalcProjectSelectionChanged);
            eventAggregator.GetEvent<CalcProductSelectedEvent>().Subscribe(OnCalcProductSelectionChanged);
            eventAggregator.GetEvent<SimulationButtonEvent>().Subscribe(OnSimulationButtonSelected);
            _eventAggregator = eventAggregator;
            _calculationService = calculationService;
            _viewModelFactory = viewModelFactory;
            ResultTitle = DefaultTitle;
            ShowFormula = false;
            _tinaLinkImportService = new TinaLinkImportService();
        }

        private void OnCalcProductSelectionChanged(CalcProductDTO obj)
        {
            _productName = obj?.Name;
            
            // Evaluated before the null check; a null product gives false, and so does any product
            // before the TINA data has loaded.
            IsTinaLinksAvailable = _tinaLinkImportService.IsProductContained(_productName);

            if (obj != null)
            {
                _calcProductName = obj.Name;
                // Product results are matched by id against the calculation's sub-results; if
                // there is no match, the Kilis result is cleared.
                var productLevel = _calculationService.CalculationResult.SubCalculationResults.FirstOrDefault(x => x != null && x.ResultId == obj.Id);
                GetKilisResult(productLevel, obj.Id);
            }
            
            UpdateResultTitle();
        }

        private void GetKilisResult(CalculationResult productLevel, string productId)
        {
            var resultGroup = productLevel?.GetResultGroups(productId).FirstOrDefault();
            if (resultGroup != null)
            {
                _kilisResult = resultGroup?.Results.FirstOrDefault(x => x.Name == "Kilis Result") as KilisResult;
            }
            else
            {
                _kilisResult = null;
            }
        }

        private void OnSimulationButtonSelected(bool isEnabled)
        {
            _simulationButtonEnabled = isEnabled;
        }

        private void OnCalcProjectSelectionChanged(CalcProjectSelectionPayload obj)
        {
            // Clears the results when the project changes; the formula command stays executable
            // because the collection is non-null.
            ResultGroups = new ObservableCollection<ResultGroupViewModel>();
        }

        public ObservableCollection<ResultGroupViewModel> ResultGroups {
            get { return _resultGroupViewModels; }
            set
            {
                _resultGroupViewModels = value;
                OnPropertyChanged("ResultGroups");
            }
        }

        public ICommand UpdateFormula
        {
            get
            {
                // ChangeFormulaVisibility iterates the group list, so the command is disabled
                // until groups exist.
                return _updateFormula ?? (_updateFormula = new RelayCommand(param => OnUpdateFormula(), param => _resultGroupViewModels != null));
            }
        }
        
        public ICommand ScenarioManagerCommand
        {
            get
            {
                return _scenarioManagerCommand ?? (_scenarioManagerCommand =
                           new RelayCommand(param => OpenScenarioManager(),
                               param => _channelNumber != 0 && _simulationButtonEnabled));
            }
        }

        private void OpenScenarioManager()
        {
            // Repeats the CanExecute condition because the command can be invoked without that
            // check.
            if (_channelNumber != 0 && _simulationButtonEnabled)
            {
                _eventAggregator.GetEvent<OpenTtmSimulationEvent>().Publish(_channelNumber);
            }
        }

        public ICommand OpenKilisCommand => new RelayCommand(param => OpenKilis(), param => CanOpenKilis());

        /// <summary>
        /// Kilis can open only when the selected product has a "Kilis Result" entry that enables
        /// the button.
        /// </summary>
        private bool CanOpenKilis()
        {
            return _kilisResult != null && _kilisResult.ButtonEnabled;
        }

        private void OpenKilis()
        {
            // Builds the path from the parent of the profile folder plus the user name, which
            // matches the profile folder only when the two agree.
            var tbFolderPath = Path.Combine(Path.Combine(Path.Combine(Path.Combine(Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)).FullName, Environment.UserName), "Pelrebex"), "Toolbox"), "KilisTool");

            if (!Directory.Exists(tbFolderPath))
            {
                Directory.CreateDirectory(tbFolderPath);
            }

            var tbFilePath = Path.Combine(tbFolderPath, "kilis.json");
            
            if (System.IO.File.Exists(tbFilePath))
            {
                // Any earlier hand-off file is removed so the tool reads only the current
                // product's content.
                System.IO.File.Delete(tbFilePath);
            }

            // Written before the launch, so the file remains even if starting the tool fails.
            System.IO.File.WriteAllText(tbFilePath, _kilisResult.Content);

            try
            {
                var currentDirectory = Directory.GetCurrentDirectory();

                Process.Start(Path.Combine(Path.Combine(Path.Combine(@"C:\", "Pelrebex"), "Toolbox"), "Pelrebex-Toolbox.exe"), "-toolbox.service \"doStartTool com.brirara.tb.tool.kilis.main.feature.feature.jar\"");
            }
            catch (Exception e)
            {
                DialogUtility.Instance.Show(e.Message, "Kilis could not be opened");
            }
        }

        public bool IsTinaLinksAvailable
        {
            get { return _isTinaLinksAvailable; }
            set
            {
                _isTinaLinksAvailable = value;
                OnPropertyChanged("IsTinaLinksAvailable");
            }
        }

        public bool CanLoadTinaLinks()
        {
            return !string.IsNullOrEmpty(_productName) && IsTinaLinksAvailable;
        }

        public void LoadTinaLinks()
        {
            // The service keeps the list it loaded earlier; a failure shows a dialog and keeps the
            // previous TinaLinks.
            try
            {
                TinaLinks = _tinaLinkImportService.ParseTinaLinks(_productName).Select(x => new TinaViewModel(x.SimulationName, x.Link)).ToList();
            }
            catch (WebException)
            {
                DialogUtility.Instance.Show("links could not be downloaded. No internet connection", "TINA links download failed");
            }
            catch (Exception)
            {
                DialogUtility.Instance.Show("links could not be downloaded", "TINA links download failed");
            }
            
        }

        public List<TinaViewModel> TinaLinks
        {
            get { return _tinaLinks; }
            set
            {
                _tinaLinks = value;
                OnPropertyChanged("TinaLinks");
            }
        }
        
        public bool ShowFormula { get; set; }

        public string ResultTitle {
            get { return _resultTitle; }
            set
            {
                _resultTitle = value;
                OnPropertyChanged("ResultTitle");
            }
        }

        public void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<ChannelSelectionChangedEvent>().Unsubscribe(OnChannelSelected);
            _eventAggregator.GetEvent<CalcProjectSelectionChangedEvent>().Unsubscribe(OnCalcProjectSelectionChanged);
            _eventAggregator.GetEvent<CalcProductSelectedEvent>().Unsubscribe(OnCalcProductSelectionChanged);
        }

        private void OnChannelSelected(ChannelSelectionPayload channelSelectionPayload)
        {
            // Every channel change rebuilds the groups, so the formula visibility must be applied
            // again below.
            _channelNumber = channelSelectionPayload.ChannelNumber;
            var resultGroups = _calculationService.GetCalculationResult(_channelNumber);
            ResultGroups = new ObservableCollection<ResultGroupViewModel>(_viewModelFactory.CreateResultGroupViewModels(resultGroups));						
            UpdateResultTitle();

            // New groups default to collapsed formulas only when formulas are off; when they are
            // on, they keep their default visibility.
            if (!ShowFormula)
            {
                ChangeFormulaVisibility();
            }            
        }

        private void OnUpdateFormula()
        {
            ChangeFormulaVisibility();
        }

        public bool IsSettingsTextSet
        {
            get { return !string.IsNullOrEmpty(SettingsModfiedText); }
        }

        public string SettingsModfiedText { get; private set; }

        public void UpdateCheckBox()
        {
            OnPropertyChanged("ShowFormula");
        }

        private void ChangeFormulaVisibility()
        {
            foreach (var resultGroup in _resultGroupViewModels)
            {
                resultGroup.FormulaVisibility = ShowFormula ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public IEnumerable<ResultGroup> GetResultGroups()
        {
            return _resultGroups;
        }
        
        private void UpdateResultTitle()
        {
            var productName = string.IsNullOrEmpty(_calcProductName) ? "No product selected" : _calcProductName;
            // Label content treats underscores as access-key markers, so they are doubled to show
            // literally.
            productName = productName.Replace("_", "__");
            ResultTitle = $"{productName} - {_channelNumber}";
        }

        /// <summary>
        /// Runs on the background worker and tries once more after a failure; the outcome goes to
        /// Update through doWorkArgs.Result.
        /// </summary>
        public override void LoadData(bool isInitialLoad, DoWorkEventArgs doWorkArgs)
        {
	        try
	        {
		        _tinaLinkImportService.LoadTinaData();
		        doWorkArgs.Result = true;
	        }
	        catch (Exception e)
	        {
		        Log.Error("Could not load TINA links. " + e.Message);
		        
		        try
		        {
			        _tinaLinkImportService.LoadTinaData();
			        doWorkArgs.Result = true;
		        }
		        catch (Exception exc)
		        {
			        Log.Error("Could not load TINA links retry failed. " + exc.Message);
			        doWorkArgs.Result = false;
		        }
		        
	        }
        }

        public override void Update(RunWorkerCompletedEventArgs completedArgs)
        {
	        // LoadData always sets a bool result, so this cast holds.
	        var arg = (bool) completedArgs.Result;

	        if (!arg)
	        {
		        DialogUtility.Instance.Show("TINA links could not be loaded!", "load TINA links failed");
		        return;
	        }
        }
    }
}
