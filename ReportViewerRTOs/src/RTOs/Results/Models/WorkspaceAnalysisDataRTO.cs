/*
 * A workspace analysis chart made of axis captions and a list of bar series, held by
 * ProjectLevelResultRTO.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [Serializable]
    [ProtoContract]
    public class WorkspaceAnalysisDataRTO
    {
        private WorkspaceAnalysisDataRTO()
        {
        }

        /// <summary>
        /// Name is serialized but not set here, so ToString returns null until Name is assigned or
        /// deserialized.
        /// </summary>
        public WorkspaceAnalysisDataRTO(
            string xAxisName,
            string yAxisName,
            List<WorkspaceAnalysisBarChartSeriesDataRTO> seriesData)
        {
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
        public List<WorkspaceAnalysisBarChartSeriesDataRTO> SeriesData { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
