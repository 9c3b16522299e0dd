/*
 * One project analysis chart: a name, the two axis captions and the list of bar series.
 * ProjectLevelResultRTO holds a list of these, and ToString returns Name.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [Serializable]
    [ProtoContract]
    public class ProjectAnalysisDataRTO
    {
        /// <summary>
        /// The parameterless constructor leaves every property null, including SeriesData.
        /// </summary>
        public ProjectAnalysisDataRTO()
        {
        }

        public ProjectAnalysisDataRTO(
            string name,
            string xAxisName,
            string yAxisName,
            List<ProjectAnalysisBarChartSeriesDataRTO> seriesData)
        {
            Name = name;
            XAxisName = xAxisName;
            YAxisName = yAxisName;
            SeriesData = seriesData;
        }

        [ProtoMember(1)]
        public string Name { get; set; }

        [ProtoMember(2)]
        public string XAxisName { get; set; }

        [ProtoMember(3)]
        public string YAxisName { get; set; }

        [ProtoMember(4)]
        public List<ProjectAnalysisBarChartSeriesDataRTO> SeriesData { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
