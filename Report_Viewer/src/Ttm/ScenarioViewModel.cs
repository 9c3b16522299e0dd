/*
 * Turns one scenario DTO into bindable state: its name, counter and pause values, its SCP
 * instances in position order, and one IT curve chart per channel. The charts are fetched from the
 * query service at construction. The editable properties store into their own fields and raise
 * change notifications; none of them writes back into Dto.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.Ttm
{
    public class ScenarioViewModel : WorkspaceViewModel
    {
        public ScenarioDTO Dto { get; private set; }
        private ObservableCollection<ScpInstanceViewModel> _scenarioScPs;
        private ObservableCollection<ScenarioItCurveChartViewModel> _chartViewModels;
        private string _name;
        private int _counter;
        private int _pause;
        private ScpInstanceViewModel _selectedScp;
        public ScenarioViewModel(ScenarioDTO scenarioDTO, string projectId, ICalculationQueryService queryService):
            base()
        {
            // The setter already stores the name and notifies, so the direct field write below
            // repeats the same value.
            Name = scenarioDTO.Name;
            _scenarioScPs = new ObservableCollection<ScpInstanceViewModel>();
            Dto = scenarioDTO;
            _name = scenarioDTO.Name;
            _pause = scenarioDTO.Pause;
            _counter = scenarioDTO.Counter;
            // SCPs are listed by Position, so positions 3, 1 and 2 appear as 1, 2, 3 whatever the
            // DTO's order.
            foreach (var scenarioScpDTO in scenarioDTO.SCPs.OrderBy(x=>x.Position))
            {
                var scpViewModel = new ScpInstanceViewModel(scenarioScpDTO);
                _scenarioScPs.Add(scpViewModel);
            }
            // Curve data is fetched by scenario Id and project, once per construction, and each
            // returned channel becomes its own chart view model.
            var itCurveData = queryService.GetItCurveForScenario(scenarioDTO.Id, projectId);
            _chartViewModels = new ObservableCollection<ScenarioItCurveChartViewModel>(itCurveData.Select(x => new ScenarioItCurveChartViewModel(x)));
        }

        /// <summary>
        /// The manager's Open command reads this bound selection and cannot execute while it is
        /// null.
        /// </summary>
        public ScpInstanceViewModel SelectedScp
        {
            get { return _selectedScp; }
            set
            {
                _selectedScp = value;
                OnPropertyChanged(nameof(SelectedScp));
            }
        }

        public ObservableCollection<ScpInstanceViewModel> ScenarioSCPs
        {
            get
            {
                return _scenarioScPs;
            }
            set
            {
                _scenarioScPs = value;
                OnPropertyChanged(nameof(ScenarioSCPs));
            }
        }

        /// <summary>
        /// Seeded from the DTO in the constructor; later edits stay in this view model only.
        /// </summary>
        public int Counter
        {
            get { return _counter; }
            set
            {
                _counter = value;
                OnPropertyChanged(nameof(Counter));
            }
        }

        public int Pause
        {
            get { return _pause; }
            set
            {
                _pause = value;
                OnPropertyChanged(nameof(Pause));
            }
        }

        public ObservableCollection<ScenarioItCurveChartViewModel> ChartViewModels
        {
            get { return _chartViewModels; }
            set
            {
                _chartViewModels = value;
                OnPropertyChanged(nameof(ChartViewModels));
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
    }
}
