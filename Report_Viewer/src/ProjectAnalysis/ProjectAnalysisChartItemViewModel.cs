/*
 * Wraps one bar chart series record from the query service DTOs so it can be bound in a chart. It
 * keeps no state of its own: each property reads through to the wrapped record on every access.
 * ProjectAnalysisItemViewModel creates one wrapper per series, and the chart view models index
 * into these wrappers to find each bar's value and colour.
 */
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProjectAnalysis
{
    public class ProjectAnalysisChartItemViewModel
    {
        //===========================================================================================
        // Fields
        //===========================================================================================
        
        private readonly ProjectAnalysisBarChartSeriesData _projectAnalysisChartItemViewModel;

        //===========================================================================================
        // Properties
        //===========================================================================================
        /// <summary>
        /// Name of this chart series
        /// </summary>
        public string Name
        {
            get { return _projectAnalysisChartItemViewModel.Name; }
        }

        /// <summary>
        /// Values to display in this chart series
        /// </summary>
        public List<ProjectAnalysisBarChartData> Values
        {
            // Each item's Value feeds the minimum that ChartSize finds, and each item's Color
            // feeds GetBrushOfBar. The list's order decides which rectangle gets which colour.
            get { return _projectAnalysisChartItemViewModel.Values; }
        }

        //===========================================================================================
        // Constructor
        //===========================================================================================
        /// <summary>
        /// Creates a new instance of <see cref="ProjectAnalysisChartItemViewModel"/>
        /// </summary>
        /// <param name="projectAnalysisChartItemViewModel">Basis for this <see cref="ProjectAnalysisChartItemViewModel"/></param>
        public ProjectAnalysisChartItemViewModel(ProjectAnalysisBarChartSeriesData projectAnalysisChartItemViewModel)
        {
            // The record is stored as given, with no null check; Name and Values dereference it
            // when they are read.
            _projectAnalysisChartItemViewModel = projectAnalysisChartItemViewModel;
        }
    }
}
