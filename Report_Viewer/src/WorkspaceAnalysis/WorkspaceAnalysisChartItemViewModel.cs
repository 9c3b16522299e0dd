/*
 * One chart series that can be shown either as raw values or as percentages. It holds both series
 * side by side, and IsPercent only chooses which Values list is handed to the chart, raising a
 * Values notice so bindings reload. The name and the axis bounds always come from the raw series.
 */
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.WorkspaceAnalysis
{
    public class WorkspaceAnalysisChartItemViewModel : WorkspaceViewModel
    {
        private readonly WorkspaceAnalysisBarChartSeriesData _projectAnalysisChartItemViewModel;
        private readonly WorkspaceAnalysisBarChartSeriesData _projectAnalysisPercentChartItemViewModel;
        private bool _isPercent;

        public WorkspaceAnalysisChartItemViewModel(
            WorkspaceAnalysisBarChartSeriesData projectAnalysisChartItemViewModel, WorkspaceAnalysisBarChartSeriesData projectAnalysisPercentChartItemViewModel)
        {
            _projectAnalysisChartItemViewModel = projectAnalysisChartItemViewModel;
            _projectAnalysisPercentChartItemViewModel = projectAnalysisPercentChartItemViewModel;
        }

        public bool IsPercent
        {
            get => _isPercent;
            set
            {
                _isPercent = value;
                // Values is the only property whose result depends on this flag.
                OnPropertyChanged("Values");
            }
        }

        public string Name => _projectAnalysisChartItemViewModel.Name;

        /// <summary>
        /// Adds 20 of headroom above the largest raw value; with an empty Values list, Max and Min
        /// throw InvalidOperationException.
        /// </summary>
        public double MaxValue => _projectAnalysisChartItemViewModel.Values.Select(x => x.Value).Max() + 20;
        public double MinValue => _projectAnalysisChartItemViewModel.Values.Select(x => x.Value).Min();
        public List<WorkspaceAnalysisBarChartData> Values
        {
            get
            {
                if (IsPercent == false)
                    return _projectAnalysisChartItemViewModel.Values;

                return _projectAnalysisPercentChartItemViewModel.Values;
            }
        }
    }
}
