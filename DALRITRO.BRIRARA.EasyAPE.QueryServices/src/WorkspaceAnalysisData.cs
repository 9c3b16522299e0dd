/*
 * Holds a whole bar chart: the axis names and its series, plus a name that ToString returns.
 */
using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class WorkspaceAnalysisData
    {
        public WorkspaceAnalysisData()
        {
        }

        public WorkspaceAnalysisData(string xAxisName, string yAxisName, List<WorkspaceAnalysisBarChartSeriesData> seriesData)
        {
            this.XAxisName = xAxisName;
            this.YAxisName = yAxisName;
            this.SeriesData = seriesData;
        }

        /// <summary>
        /// Neither constructor sets Name, so ToString returns null until Name is assigned.
        /// </summary>
        public string Name { get; set; }

        public string XAxisName { get; set; }

        public string YAxisName { get; set; }

        /// <summary>
        /// This property is get-only and set only by the three-argument constructor, so the
        /// parameterless constructor leaves it null.
        /// </summary>
        public List<WorkspaceAnalysisBarChartSeriesData> SeriesData { get; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
