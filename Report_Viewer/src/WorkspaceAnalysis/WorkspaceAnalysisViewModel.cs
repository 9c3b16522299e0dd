/*
 * Prepares workspace analysis charts in two phases that match a background worker. LoadData splits
 * the supplied data into sets that have series and the names of projects that have none. Update,
 * given that result, reports missing data, converts the sets to percentages and builds one chart
 * view model per set. The ShowPercent flag is then pushed into every series and each chart is
 * resized, both after Update and whenever the flag changes. WorkspaceAnalysisBundle carries the
 * split from the first phase to the second through the worker's Result.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using Report_Viewer.Calculation.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.WorkspaceAnalysis
{
    /// <summary>
    /// Only the data passes from LoadData to Update; the names list feeds the missing-data dialog.
    /// </summary>
    internal class WorkspaceAnalysisBundle
    {
        public List<WorkspaceAnalysisData> WorkspaceAnalysisData { get; set; } = new List<WorkspaceAnalysisData>();
        public List<string> ProjectNamesWithoutAnalysisData { get; set; } = new List<string>();
    }
    public class WorkspaceAnalysisViewModel : WorkspaceViewModel
    {
        private readonly List<WorkspaceAnalysisData> _workspaceAnalysis;
        private readonly IDialogUtility _dialogUtility;
        private List<WorkspaceAnalysisChartViewModel> _workspaceAnalysisData;

        /// <summary>
        /// Starts true, so Update applies percentages right after building the charts.
        /// </summary>
        private bool _showPercent = true;

        public WorkspaceAnalysisViewModel(List<WorkspaceAnalysisData> workspaceAnalysis,
            IDialogUtility dialogUtility)
            : base()
        {
            _workspaceAnalysis = workspaceAnalysis;
            _dialogUtility = dialogUtility;
        }

        public bool ShowPercent
        {
            get { return _showPercent; }
            set
            {
                _showPercent = value;
                OnPropertyChanged(nameof(ShowPercent));
                // Runs after the flag notification; SetValue then notifies the chart list as well,
                // so bound charts refresh.
                SetValue(_showPercent);
            }
        }

        public List<WorkspaceAnalysisChartViewModel> WorkspaceAnalysisData
        {
            get { return _workspaceAnalysisData; }
            set
            {
                _workspaceAnalysisData = value;
                OnPropertyChanged(nameof(WorkspaceAnalysisData));
            }
        }

        public override void LoadData(bool isInitialLoad, DoWorkEventArgs doWorkArgs)
        {
            var bundle = new WorkspaceAnalysisBundle();
            List<WorkspaceAnalysisData> nonEmptyWorkspaceAnalysisData = new List<WorkspaceAnalysisData>();
            foreach (var workspaceAnalysisData in _workspaceAnalysis)
            {
                // Only a null series list counts as missing; an empty but non-null list is kept as
                // data.
                var hasSeriesData = workspaceAnalysisData.SeriesData != null;
                if (hasSeriesData)
                {
                    nonEmptyWorkspaceAnalysisData.Add(workspaceAnalysisData);
                    continue;
                }
                bundle.ProjectNamesWithoutAnalysisData.Add(workspaceAnalysisData.Name);
            }
            bundle.WorkspaceAnalysisData = nonEmptyWorkspaceAnalysisData;
            // No UI work happens here; Update picks the bundle up from the completed event's
            // Result.
            doWorkArgs.Result = bundle;
        }

        public override void Update(RunWorkerCompletedEventArgs completedArgs)
        {
            // Any other Result, including null, skips the whole update and leaves the charts as
            // they were.
            WorkspaceAnalysisBundle bundle = completedArgs.Result as WorkspaceAnalysisBundle;
            if (bundle != null)
            {
                if (bundle.ProjectNamesWithoutAnalysisData.Any())
                {
                    var projectsWithoutAnalysisData = string.Join(", ", bundle.ProjectNamesWithoutAnalysisData);
                    _dialogUtility.Show($"Project(s) [{projectsWithoutAnalysisData}] do not provide workspace analysis data.", "Data missing");
                }

                var workspaceAnalysis = bundle.WorkspaceAnalysisData;
                // Both dialogs can appear in one pass, and with no data the code still goes on to
                // set an empty chart list.
                if (workspaceAnalysis.Any() == false)
                {
                    _dialogUtility.Show("No project provides workspace analysis data", "No data available");
                }

                List<WorkspaceAnalysisChartViewModel> workspaceAnalysisChartViewModels = new List<WorkspaceAnalysisChartViewModel>();
                ChartPerformanceMarkerService chartPerformanceMarkerService=new ChartPerformanceMarkerService();
                var workspaceAnalysisDataPercentMapped = chartPerformanceMarkerService
                    .UsePercentages(workspaceAnalysis.Map());              
                // Raw and percent sets are paired by index and the loop stops at the shorter list;
                // with 3 raw and 3 mapped sets, chart i gets raw set i and mapped set i.
                for (int i = 0; i < workspaceAnalysis.Count && i < workspaceAnalysisDataPercentMapped.Count; i++)
                {
                    workspaceAnalysisChartViewModels.Add(new WorkspaceAnalysisChartViewModel(new WorkspaceAnalysisItemViewModel(workspaceAnalysis[i], workspaceAnalysisDataPercentMapped[i])));
                }
                WorkspaceAnalysisData = workspaceAnalysisChartViewModels;
                // When the flag is false, the series keep whatever IsPercent value they were built
                // with.
                if (_showPercent)
                {
                    SetValue(_showPercent);
                }
            }
        }

        /// <summary>
        /// Sets the percent flag on every series, then resizes each chart, and raises one change
        /// notification for the whole list. Before Update has run, the list is null and nothing
        /// is set.
        /// </summary>
        private void SetValue(bool percent)
        {
            if (WorkspaceAnalysisData == null)
            {
                return;
            }
            foreach (var workspaceAnalysisViewModel in WorkspaceAnalysisData)
            {
                foreach (var seriesData in workspaceAnalysisViewModel.AnalysisData.SeriesData)
                {
                    seriesData.IsPercent = percent;
                }
                workspaceAnalysisViewModel.ChartSize();
            }
            OnPropertyChanged(nameof(WorkspaceAnalysisData));
        }
    }
}
