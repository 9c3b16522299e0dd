/*
 * Names one series of bars for a chart, and ToString shows that name.
 */
using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class WorkspaceAnalysisBarChartSeriesData
    {
        public WorkspaceAnalysisBarChartSeriesData()
        {
        }

        public WorkspaceAnalysisBarChartSeriesData(string name, List<WorkspaceAnalysisBarChartData> values)
        {
            this.Name = name;
            this.Values = values;
        }

        public string Name { get; set; }

        /// <summary>
        /// This property is get-only, so only the two-argument constructor sets it, and the
        /// parameterless constructor leaves it null.
        /// </summary>
        public List<WorkspaceAnalysisBarChartData> Values { get; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
