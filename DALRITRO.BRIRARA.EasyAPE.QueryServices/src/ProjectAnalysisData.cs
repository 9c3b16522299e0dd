/*
 * Groups named bar chart series under a chart name and axis titles. ToString returns the chart
 * name.
 */
using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class ProjectAnalysisData
    {
        public ProjectAnalysisData(string name,string xAxisName, string yAxisName, List<ProjectAnalysisBarChartSeriesData> seriesData)
        {
            Name = name;
            XAxisName = xAxisName;
            YAxisName = yAxisName;
            SeriesData = seriesData;
        }
        public string Name { get; set; }
        public string XAxisName { get; set; }
        public string YAxisName { get; set; }
        /// <summary>
        /// Get-only and set only through the constructor; the list itself is still mutable.
        /// </summary>
        public List<ProjectAnalysisBarChartSeriesData> SeriesData { get; }
        

        public override string ToString()
        {
            return Name;
        }
    }
}
