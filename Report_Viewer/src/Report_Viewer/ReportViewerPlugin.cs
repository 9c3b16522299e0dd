/*
 * File-handler plugin for .BRIRARARep reports. HandleFile imports the file through ImportService,
 * builds a calc workspace view model via ViewModelFactory with a new event aggregator, and
 * refreshes it. It returns that view model bundled with a Disclaimer command. An import that
 * returns no data or throws yields null, and a thrown error is first shown in a dialog.
 */
using System;
using Report_Viewer.Calculation;
using Report_Viewer.Calculation.Services;
using ReportViewerRTOs.Services;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using Microsoft.Practices.Prism.Events;
using DALRITRO.BRIRARA.EasyAPE.Plugins;
using System.IO;
using System.Windows;

namespace Report_Viewer
{
    public class ReportViewerPlugin : IFileHandlerPlugin
    {
        private readonly IDialogUtility _dialogUtility;
        private readonly IWorkspaceSerializationService _workspaceSerializationService;
        private readonly IFileService _fileService;

        public ReportViewerPlugin(IDialogUtility dialogUtility, IWorkspaceSerializationService workspaceSerializationService, IFileService fileService)
        {
            _dialogUtility = dialogUtility;
            _workspaceSerializationService = workspaceSerializationService;
            _fileService = fileService;
        }

        /// <summary>
        /// The match is case-sensitive and checks only the suffix, so ".brirararep" is not
        /// handled.
        /// </summary>
        public bool CanHandleFileType(string filename)
        {
            return filename.EndsWith(".BRIRARARep");
        }

        public PluginBundle HandleFile(string path)
        {
            // Declared outside the try so the Disclaimer command built after it can capture the
            // factory.
            ViewModelFactory viewModelFactory;
            try
            {
                var importer = new ImportService(_dialogUtility, _workspaceSerializationService, _fileService); 
                var importData = importer.ImportDataFromFile(path);
                if (importData == null)
                {
                    return null;
                }

                // Each file gets its own aggregator, which keeps the events of separate reports
                // apart.
                viewModelFactory = new ViewModelFactory(importData, new EventAggregator());
            }
            catch (Exception e)
            {
                _dialogUtility.Show(e.Message, "Import failed");
                return null;
            }

            // Only importing and creating the factory are guarded; errors in building or
            // refreshing the workspace reach the caller.
            var calcWorkspaceVm = viewModelFactory.CreateCalcWorkspaceViewModel("Workspace");
            calcWorkspaceVm.Refresh();
            var bundle = new PluginBundle
            {
                ViewModel = calcWorkspaceVm,
                ButtonCommands = new System.Collections.Generic.List<CommandModel>
                {
                    new CommandModel("Disclaimer", "Disclaimer", new RelayCommand(param =>
                    {
                        // The disclaimer text is read each time the command runs, not at import,
                        // so a missing file throws from the command.
                        var txt = File.ReadAllText(viewModelFactory.DisclaimerPath);
                        _dialogUtility.Show(new MessageDialogViewModel(txt), "Disclaimer", "", DialogSizeEnum.Maximized, DialogButtonsEnum.Ok);
                    }))
                }
            };
            return bundle;
        }

        /// <summary>
        /// The DataTemplates that show each view model of the report through its view.
        /// </summary>
        public ResourceDictionary GetResourceDictionary()
        {
            // Relative pack URI into the Report-Viewer assembly.
            return new ResourceDictionary { Source = new Uri("/Report-Viewer;component/src/Report_Viewer/DataTemplates.xaml", UriKind.Relative) };
        }
    }
}
