/*
 * Shows one calculation workspace's projects and documents and lets the user select a project,
 * open a document copy, export a curve or open the workspace analysis dialog. LoadData queries
 * projects and documents by workspace id into a private LoadInfo bundle and returns it as the work
 * result. Update turns that bundle into bindable collections and selects the first project.
 * Selecting a project publishes a CalcProjectSelectionChangedEvent over the shared event
 * aggregator, which other view models subscribe to. The fullscreen and export commands are enabled
 * only while SelectedDocument is set.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using log4net;
using Microsoft.Practices.Prism.Events;
using Microsoft.Win32;
using Report_Viewer.Calculation.Events;
using Report_Viewer.Calculation.Services;
using DALDAREL.Core.Base.Utilities;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System.Windows.Input;
using System.Linq;

namespace Report_Viewer.Calculation
{
    public class CalcWorkspaceDetailsViewModel : WorkspaceViewModel
    {
        /// <summary>
        /// Carries both query results from LoadData to Update in one object. Both lists stay null
        /// when the workspace id is empty, and Update replaces a null list with an empty sequence.
        /// </summary>
        private class LoadInfo
        {
            public IEnumerable<CalcProjectOverviewDTO> CalcProjects { get; set; }
            public IEnumerable<CalcProjectDocumentOverviewDTO> Documents { get; set; }
        }

        /// <summary>
        /// These two commands are created lazily and cached, so each read returns the same instance
        /// with the same CanExecute predicate.
        /// </summary>
        private RelayCommand _fullScreenCommand;
        private RelayCommand _exportDocumentCommand;
        private readonly ICalculationQueryService _queryService;
        private readonly IDialogUtility _dialogUtility;
        private readonly IViewModelFactory _factory;
        private readonly string _workspaceId;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFileService _fileService;
        private CalcWorkspaceDetailsItemViewModel _selectedCalcProject;
        private ObservableCollection<CalcProjectDocumentOverviewDTO> _documents;
        /// <summary>
        /// Stores the workspace id for the queries and also as RoleAttachedObjectId. Nothing is
        /// loaded here; loading happens in LoadData and Update.
        /// </summary>
        public CalcWorkspaceDetailsViewModel(string workspaceId, 
            IEventAggregator aggregator, 
            ICalculationQueryService calculationQueryService,
            IDialogUtility dialogUtility,
            IViewModelFactory factory,
            IFileService fileService)
        {
            _eventAggregator = aggregator;
            _workspaceId = workspaceId;
            RoleAttachedObjectId = workspaceId;
            _queryService = calculationQueryService;
            _dialogUtility = dialogUtility;
            _factory = factory;
            _fileService = fileService;
        }

        public ICommand OpenWorkspaceAnalysisCommand
        {
            // Unlike the cached commands below, a new RelayCommand is built on every read of this
            // property.
            get { return new RelayCommand(param => OnOpenWorkspaceAnalysis()); }
        }

        private void OnOpenWorkspaceAnalysis()
        {
            // The analysis view model is refreshed before the dialog is shown, so it opens with
            // its data already requested. It appears as a large dialog with only a Close button.
            var workspaceAnalysisViewModel = _factory.CreateWorkspaceAnalysisViewModel();
            workspaceAnalysisViewModel.Refresh();
            _dialogUtility.Show(workspaceAnalysisViewModel, "Workspace Analysis", string.Empty, DialogSizeEnum.Large, DialogButtonsEnum.Close);
        }

        public ObservableCollection<CalcWorkspaceDetailsItemViewModel> CalcProjects { get; set; }

        public ObservableCollection<CalcProjectDocumentOverviewDTO>  Documents
        {
            get { return _documents; }
            set
            {
                _documents = value;
                OnPropertyChanged("Documents");
            }
        }

        /// <summary>
        /// This is a plain auto-property with no change notification; the CanExecute predicates of
        /// both document commands read it.
        /// </summary>
        public CalcProjectDocumentOverviewDTO SelectedDocument { get; set; }

        public CalcWorkspaceDetailsItemViewModel SelectedCalcProject
        {
            get { return _selectedCalcProject; }
            set
            {
                // Setting null stores the value but publishes nothing. Any non-null value, even
                // the same item again, publishes the selection once more.
                _selectedCalcProject = value; 
                if (value != null)
                {
                    SelectProject();
                }
            }
        }

        private void SelectProject()
        {
            // Copies the id, name, checkout state and owner from the item into the payload, so
            // subscribers can act without another query.
            var calcProjectSelectionPayload = new CalcProjectSelectionPayload(_selectedCalcProject.GetId(), _selectedCalcProject.Name)
            {
                IsCheckedOut = _selectedCalcProject.IsCheckedOut,
                CheckOutUser = _selectedCalcProject.CheckOutUser,
                Owner = _selectedCalcProject.Owner
            };
            _eventAggregator.GetEvent<CalcProjectSelectionChangedEvent>().Publish(calcProjectSelectionPayload);
        }

        public bool HasSelectedCalcProject
        {
            get
            {
                // This property raises no change notification of its own.
                return _selectedCalcProject != null;
            }
        }

        public ICommand ShowFullscreenCommand
        {
            get
            {
                return _fullScreenCommand ?? (_fullScreenCommand = new RelayCommand(param => FullScreen(), param => SelectedDocument != null));
            }
        }

        private void FullScreen()
        {
            var document = SelectedDocument;
            // Copies the document from the "Workspace" files folder into the temp folder under a
            // new GUID prefix, then opens the copy with the shell's default handler. For example,
            // "a.pdf" becomes the temp folder plus a new GUID, an underscore and "a.pdf", so
            // repeated opens never reuse a name.
            var filePath =Path.Combine(PathExtension.GetPathToFiles("Workspace"), document.Name);
            var tempPath = Path.Combine(Path.GetTempPath(), SystemGuid.NewGuid().ToString()+ "_" + document.Name);
            File.Copy(filePath, tempPath);
            Process.Start(tempPath);
        }

        public ICommand ExportDocumentCommand
        {
            get
            {
                return _exportDocumentCommand ??
                       (_exportDocumentCommand = new RelayCommand(param => ExportDocument(), param => SelectedDocument != null));
            }
        }

        private void ExportDocument()
        {
            // The curve is fetched by the selected document's id. Its Name prefills the save
            // dialog, and its Content bytes are written to the path the user chooses.
            var zthCurve = _queryService.GetZthCurve(SelectedDocument.Id);
            var dlg = new SaveFileDialog
            {
                Title = "Save File",
                FileName = zthCurve.Name
            };

            var result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool. Cancelling yields false or null, and either of
            // these, or an empty file name, returns without writing anything.
            if (!(result == true) || string.IsNullOrEmpty(dlg.FileName))
            {
                return;
            }
            _fileService.ByteArrayToFile(zthCurve.Content, dlg.FileName);
        }

        public override void LoadData(bool isInitialLoad, DoWorkEventArgs doWorkArgs)
        {
            // The LoadInfo travels to Update through doWorkArgs.Result. A null or empty workspace
            // id still produces a LoadInfo, with both lists left null.
            var loadInfo = new LoadInfo();
            if (!string.IsNullOrEmpty(_workspaceId))
            {
                loadInfo.CalcProjects = _queryService.GetCalcProjects(_workspaceId);
                loadInfo.Documents = _queryService.GetCalcWorkspaceDocumentsOverview(_workspaceId);
            }
            doWorkArgs.Result = loadInfo;
        }

        public override void Update(RunWorkerCompletedEventArgs completedArgs)
        {
            // A null args object, a null result or a result of another type all leave the current
            // collections unchanged.
            var loadInfo = completedArgs?.Result as LoadInfo;
            if (loadInfo == null)
            {
                return;
            }
            CalcProjects = new ObservableCollection<CalcWorkspaceDetailsItemViewModel>((loadInfo.CalcProjects ?? Enumerable.Empty<CalcProjectOverviewDTO>()).Select(x => new CalcWorkspaceDetailsItemViewModel(x)));
            // CalcProjects has a plain setter, so its change notification is raised by hand here.
            OnPropertyChanged("CalcProjects");
            // This assignment goes through the SelectedCalcProject setter, so a non-empty load
            // publishes a selection change right away. An empty list assigns null and publishes
            // nothing.
            SelectedCalcProject = CalcProjects.FirstOrDefault();
            Documents = new ObservableCollection<CalcProjectDocumentOverviewDTO>(loadInfo.Documents ?? Enumerable.Empty<CalcProjectDocumentOverviewDTO>());
        }
    }
}
