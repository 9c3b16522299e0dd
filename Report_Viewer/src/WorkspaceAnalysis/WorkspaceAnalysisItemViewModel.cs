/*
 * Pairs one analysis data set with its percentage-mapped counterpart and builds one chart item per
 * series position. The name and axis labels come from the raw data.
 */
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using System.Collections.Generic;

namespace Report_Viewer.Calculation.WorkspaceAnalysis
{
    public class WorkspaceAnalysisItemViewModel
    {
        public WorkspaceAnalysisItemViewModel(WorkspaceAnalysisData projectAnalysisData,
            WorkspaceAnalysisData projectAnalysisPercentData)
        {
            this._projectAnalysisData = projectAnalysisData;
            // Series are matched by index and the loop stops at the shorter list, so 5 raw and 4
            // percent series give 4 items.
            for (int i = 0; i < projectAnalysisData.SeriesData.Count && i < projectAnalysisPercentData.SeriesData.Count; i++)
            {
                SeriesData.Add(new WorkspaceAnalysisChartItemViewModel(this._projectAnalysisData.SeriesData[i], projectAnalysisPercentData.SeriesData[i]));
            }
        }

        public string Name => _projectAnalysisData.Name;

        public List<WorkspaceAnalysisChartItemViewModel> SeriesData { get; } =
            new List<WorkspaceAnalysisChartItemViewModel>();

        public string XAxisName => _projectAnalysisData.XAxisName;
        public string YAxisName => _projectAnalysisData.YAxisName;

        private readonly WorkspaceAnalysisData _projectAnalysisData;
    }
}
