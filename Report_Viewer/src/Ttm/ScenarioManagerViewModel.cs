/*
 * Hosts the scenarios of one project: the constructor fetches them by name through the query
 * service, wraps each in a ScenarioViewModel and selects the first. The selected scenario drives
 * both commands. Open shows the configuration of the scenario's selected SCP in a dialog. Simulate
 * maps the scenario back to its dictionary key, uses that key as a folder under the project's TTM
 * file path, and hands the resulting file to a plugin launcher. GetButtonGroups exposes these
 * commands, plus closing, as toolbar buttons.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System.Collections.ObjectModel;

using System.IO;
using DALDAREL.Core.Base.Services;
using Report_Viewer.Calculation.ExtensionMethods;
using Report_Viewer.Calculation.Ttm.Scp;

namespace Report_Viewer.Calculation.Ttm
{
    public class ScenarioManagerViewModel : WorkspaceViewModel
    {
        private ScenarioViewModel _currentScenario;
        private ObservableCollection<ScenarioViewModel> _allScenarios;
        private readonly Dictionary<string, ScenarioDTO> _scenarioDictionary;
        private readonly string _projectId;
        private readonly IDialogUtility _dialogUtility;

        public ScenarioManagerViewModel(List<string> scenarios, string projectId, ICalculationQueryService queryService, IDialogUtility dialogUtility)
        {
            _dialogUtility = dialogUtility;
            _projectId = projectId;
            _scenarioDictionary = queryService.GetScenarios(scenarios, projectId);
            // Each ScenarioViewModel queries its own curve data in its constructor, so building
            // this list costs one query per scenario.
            _allScenarios = new ObservableCollection<ScenarioViewModel>(_scenarioDictionary.Select(x => x.Value).Select(x => new ScenarioViewModel(x, projectId, queryService)));

            // With no scenarios this is null, and OpenScpCommand then stays disabled through its
            // null-conditional check.
            CurrentScenario = _allScenarios.FirstOrDefault();
        }

        public ObservableCollection<ScenarioViewModel> AllScenarios
        {
            get { return _allScenarios; }
            set
            {
                _allScenarios = value;
                OnPropertyChanged(nameof(AllScenarios));
            }
        }

        public ScenarioViewModel CurrentScenario
        {
            get { return _currentScenario; }
            set
            {
                _currentScenario = value;
                OnPropertyChanged(nameof(CurrentScenario));
            }
        }

        /// <summary>
        /// Both commands are built anew on each read, so every binding gets its own RelayCommand
        /// instance.
        /// </summary>
        public ICommand SimulationCommand => new RelayCommand(param => OpenSimulation());

        public ICommand OpenScpCommand => new RelayCommand(param => OpenScp(), param => CurrentScenario?.SelectedScp != null);

        private void OpenScp()
        {
            var scpConfig = new ScpConfigurationViewModel(_currentScenario.SelectedScp.ScpDTO);
            _dialogUtility.Show(scpConfig, "Scp configuration");
        }

        private void OpenSimulation()
        {
            string scenarioId = string.Empty;
            // The scenario view model keeps only the DTO, so the key is recovered by matching Ids;
            // the first match wins and the loop stops.
            foreach (var scenarioEntry in _scenarioDictionary)
            {
                if (scenarioEntry.Value.Id == _currentScenario.Dto.Id)
                {
                    scenarioId = scenarioEntry.Key;
                    break;
                }
            }

            // A scenario whose Id has no key in the dictionary ends the command silently, without
            // showing a dialog.
            if (string.IsNullOrEmpty(scenarioId))
                return;

            var fullDirectoryPath = Path.Combine(_projectId.GetPathToTtmFiles(), scenarioId);
            var pathToTtmFile = fullDirectoryPath.PreparePathToTtmFile();

            // An empty path is treated as having no simulation data; this is reported to the user
            // and the plugin is not started.
            if (string.IsNullOrEmpty(pathToTtmFile))
            {
                DialogUtility.Instance.Show("no simulations found for this channel", "no ttm data found");
                return;
            }
            PluginStartupService pluginStartUpService = new PluginStartupService(DialogUtility.Instance);
            pluginStartUpService.StartPlugin(pathToTtmFile);
        }

        public override List<ButtonGroupViewModel> GetButtonGroups()
        {
            // Groups appear in this order: Actions, with Cancel bound to CloseCommand, then SCPs,
            // then Simulation.
            return new List<ButtonGroupViewModel>
            {
                new ButtonGroupViewModel("Actions",
                    new List<ButtonViewModel>()
                    {
                        new ButtonViewModel(CloseCommand,
                            @"/Report-Viewer;component/Resources/Delete32.png", "Cancel")
                    }),
                new ButtonGroupViewModel("SCPs",
                    new List<ButtonViewModel>()
                    {
                        new ButtonViewModel(OpenScpCommand,
                            @"/Report-Viewer;component/Resources/ComponentEdit64.png", "Open")
                    }),
                new ButtonGroupViewModel("Simulation",
                    new List<ButtonViewModel>()
                    {
                        new ButtonViewModel(SimulationCommand,
                            @"/Report-Viewer;component/Resources/Calculator64.png", "Simulate")
                    })
            };
        }
    }
}
