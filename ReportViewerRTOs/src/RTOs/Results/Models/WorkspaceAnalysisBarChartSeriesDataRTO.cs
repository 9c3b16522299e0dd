/*
 * A named series of workspace bars, grouped under WorkspaceAnalysisDataRTO; ToString returns the
 * name.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [Serializable]
    [ProtoContract]
    public class WorkspaceAnalysisBarChartSeriesDataRTO
    {
        public WorkspaceAnalysisBarChartSeriesDataRTO()
        {
        }

        public WorkspaceAnalysisBarChartSeriesDataRTO(string name, List<WorkspaceAnalysisBarChartDataRTO> values)
        {
            Name = name;
            // Stores the caller's list itself, so later changes to it show here.
            Values = values;
        }

        [ProtoMember(1)]
        public string Name { get; set; }

        [ProtoMember(2)]
        public List<WorkspaceAnalysisBarChartDataRTO> Values { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
