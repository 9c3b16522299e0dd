/*
 * View model of the main window, holding the shown report view model, the command buttons, the
 * right menu and the window title. Files reach OpenFile from the open command, the example report,
 * drag and drop, or the start-up path when Update runs. PluginManager supplies the report view
 * model and its commands; a Disclaimer command is moved into the right menu ahead of Get Support
 * and About. Project selection events change the title. On process exit, the extract subfolder
 * named after the process id is deleted.
 */
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Report_Viewer.Calculation.Events;
using DALRITRO.BRIRARA.EasyAPE.Plugins;

namespace Report_Viewer
{
    public sealed class MainWindowViewModel : WorkspaceViewModel
    {
        /// <summary>
        /// Display name of the open report, kept so a project selection can append the project name
        /// to it.
        /// </summary>
        private string _workspaceName;
        /// <summary>
        /// Start-up file from the command line, opened in Update; empty when none was given.
        /// </summary>
        private readonly string _path;
        /// <summary>
        /// Resolved against the folder of the entry assembly.
        /// </summary>
        private const string ExampleReportFilePath = "ExampleReport\\ExampleReport.BRIRARARep";

        ViewModelBase _viewModel;

        public MainWindowViewModel(IDialogUtility dialogUtility, IEventAggregator eventAggregator, string path)
        {
            _path = path;

            // Each report publishes on its own aggregator; OpenFile subscribes there as well.
            eventAggregator.GetEvent<CalcProjectSelectionChangedEvent>()
                .Subscribe(OnCalcProjectSelectionChanged);

            #region ProcessExitEvent

            //We have subscribed to the ProcessExit event, because we need to delete the extract directory
            AppDomain.CurrentDomain.ProcessExit += OnProcessExit;

            #endregion

           
            DisplayName = "Report Viewer - " + VersionText;
            RightMenu = new List<CommandModel>();

            AddSupportAndAboutBox();
        }

        private void AddSupportAndAboutBox()
        {
            RightMenu.Add(new CommandModel("Get Support", "Get Support", GetSupportCommand));
            RightMenu.Add(new CommandModel("About", "About Report Viewer", AboutBoxCommand));
        }

        #region Properties

        /// <summary>
        /// ToString(3) keeps major, minor and build and drops the revision; with no entry assembly
        /// the text is just "Version ".
        /// </summary>
        public string VersionText => "Version " + Assembly.GetEntryAssembly()?.GetName().Version.ToString(3);

        #region Command open file

        /// <summary>
        /// A new RelayCommand is created on each read; the empty name makes OpenFile show the file
        /// dialog.
        /// </summary>
        public ICommand OpenCommand => new RelayCommand(param => OpenFile(string.Empty));

        #endregion

        #region Command open example report

        public ICommand OpenExampleReportCommand => new RelayCommand(param => OpenExampleReport());

        #endregion


        /// <summary>
        /// Stays Collapsed until a report view model has been set.
        /// </summary>
        public Visibility IsReportActive => _viewModel == null
            ? Visibility.Collapsed
            : Visibility.Visible;

        public ViewModelBase ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;
                OnPropertyChanged("ViewModel");
                // IsReportActive is derived from _viewModel, so it must be announced along with
                // it.
                OnPropertyChanged("IsReportActive");
            }
        }
        #endregion // Properties

        private void OpenExampleReport()
        {
            var filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                ExampleReportFilePath);
            // When the example file is missing, nothing opens and no message is shown.
            if (File.Exists(filePath))
                OpenFile(filePath);
        }

        public override void Update(RunWorkerCompletedEventArgs completedArgs)
        {
            base.Update(completedArgs);

            // Repeated on each Update call; a path that does not exist is skipped without a
            // message.
            if (!string.IsNullOrEmpty(_path) && File.Exists(_path))
            {
                OpenFile(_path);
            }
        }

        public void OpenFile(string filename)
        {
            // A null or empty name shows the file dialog; cancelling returns and leaves the
            // current report in place.
            if (string.IsNullOrEmpty(filename))
            {
                var dialog = new OpenFileDialog();

                if (dialog.ShowDialog() != true)
                {
                    return;
                }
                filename = dialog.FileName;
            }

            var pluginBundle = PluginManager.Instance.GetPluginViewModel(filename);
            if (pluginBundle == null)
            {
                // The extension shown is the text after the last dot: "data.report.xml" gives
                // ".xml", and a name without a dot is shown whole.
                MessageBox.Show("No Plugin found to handle ." + filename.Split('.').Last() + " files!");
                return;
            }

            // The Disclaimer command is moved out of the bundle's list, which becomes
            // CommandModels, and into the right menu so it comes before Get Support and About.
            var disclaimerCommandModel = pluginBundle.ButtonCommands.FirstOrDefault(x => x.CommandName == "Disclaimer");
            if (disclaimerCommandModel != null)
            {
                RightMenu = new List<CommandModel> {disclaimerCommandModel};
                pluginBundle.ButtonCommands.Remove(disclaimerCommandModel);
            }
            else
            {
                RightMenu = new List<CommandModel>();
            }

            AddSupportAndAboutBox();

            // RightMenu and CommandModels are plain auto-properties, so their changes are
            // announced by hand.
            OnPropertyChanged("RightMenu");

            CommandModels = pluginBundle.ButtonCommands;
            OnPropertyChanged("CommandModels");

            // Subscribes on the report's own aggregator so project selection inside it updates the
            // title; each opened report adds one more subscription.
            var vm = pluginBundle.ViewModel;
            (vm as Calculation.CalcWorkspaceViewModel)?.EventAggregator.GetEvent<CalcProjectSelectionChangedEvent>()
                .Subscribe(OnCalcProjectSelectionChanged);
            _workspaceName = vm.DisplayName;
            DisplayName = _workspaceName ?? "";
            // Set last, so the view switches only after menus and title are ready.
            ViewModel = vm;
        }

        // Commands
        public List<CommandModel> CommandModels { get; set; }
        public List<CommandModel> RightMenu { get; set; }

        #region Get Support Command

        /// <summary>
        /// Cached so bindings receive the same command object on every read.
        /// </summary>
        RelayCommand _getSupportCommand;

        public ICommand GetSupportCommand => _getSupportCommand ??
            (_getSupportCommand = new RelayCommand(param => GetSupport()));

        private void GetSupport()
        {
            DialogUtility.Instance.Show(new GetSupportViewModel(), "Get Support", "", DialogSizeEnum.Maximized, DialogButtonsEnum.Ok);
        }

        #endregion

        #region AboutBoxCommand

        RelayCommand _aboutBoxCommand;

        public ICommand AboutBoxCommand => _aboutBoxCommand ??
            (_aboutBoxCommand = new RelayCommand(param => AboutBox()));

        private void AboutBox()
        {
            DialogUtility.Instance.Show(new AboutBoxViewModel(VersionText), "About", "", DialogSizeEnum.Normal, DialogButtonsEnum.Ok);
        }

        #endregion


        public void OnCalcProjectSelectionChanged(CalcProjectSelectionPayload payload)
        {
            // Workspace "Workspace" and project "P1" give "Workspace - P1"; before any file is
            // opened _workspaceName is null and the title becomes " - P1".
            DisplayName = _workspaceName + " - " + payload.ProjectName;

        }

        #region ProcessExitEvent

        //ProcessExit event handler
        //Delete the extracted directory for the process
        private static void OnProcessExit(object sender, EventArgs e)
        {
            // Extract folders are named by process id, so only this process's subfolder is
            // deleted, recursively; for process 4242 that is extract\4242, and folders of other
            // processes stay.
            int processId = Process.GetCurrentProcess().Id; //Process id for the running process            
            var processIdStr = processId.ToString();

            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EasyAPEPro\\EasyAPE\\extract");

            if (!Directory.Exists(path))
                return;


            var dirInfo = new DirectoryInfo(path);
            //Iterate through each directories
            foreach (var info in dirInfo.GetDirectories())
            {

                //If directory name and process id matches, 
                //then we know it is the extracted directory for the process
                //So delete the extracted directory
                if (info.Name == processIdStr)
                    info.Delete(true);
            }
        }

        #endregion
    }

}
