/*
 * Adapts one project analysis record from the query service DTOs for display. The name and both
 * axis titles are read through to the record on every access. The series are wrapped once, when
 * the object is constructed, in ProjectAnalysisChartItemViewModel objects. The chart view model
 * walks SeriesData by index to colour bars, so the order here is the order in which colours are
 * assigned.
 */
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProjectAnalysis
{
    public class ProjectAnalysisItemViewModel
    {
        //===========================================================================================
        // Fields
        //===========================================================================================
        private readonly ProjectAnalysisData _projectAnalysisData;

        //===========================================================================================
        // Properties
        //===========================================================================================
        /// <summary>
        /// This represents a list of <see cref="ProjectAnalysisChartItemViewModel"/>
        /// </summary>
        public List<ProjectAnalysisChartItemViewModel> SeriesData { get; }

        /// <summary>
        /// The name of the analysis item
        /// </summary>
        public string Name
        {
            get { return _projectAnalysisData.Name; }
        }

        /// <summary>
        /// Name of the X axis
        /// </summary>
        public string XAxisName
        {
            get { return _projectAnalysisData.XAxisName; }
        }

        /// <summary>
        /// Name of the Y axis
        /// </summary>
        public string YAxisName
        {
            get { return _projectAnalysisData.YAxisName; }
        }

        //===========================================================================================
        // Constructor
        //===========================================================================================
        public ProjectAnalysisItemViewModel(ProjectAnalysisData projectAnalysisData)
        {
            _projectAnalysisData = projectAnalysisData;
            // The record must not be null, because its SeriesData is read at once. ToList makes a
            // new list that keeps the record's series order and is not rebuilt afterwards.
            SeriesData = projectAnalysisData.SeriesData.Select(x => new ProjectAnalysisChartItemViewModel(x)).ToList();
        }
    }
}
