/*
 * A named series of project bar data with a best-performer setting; ToString gives the series
 * name.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [Serializable]
    [ProtoContract]
    public class ProjectAnalysisBarChartSeriesDataRTO
    {
        public ProjectAnalysisBarChartSeriesDataRTO()
        {
        }

        public ProjectAnalysisBarChartSeriesDataRTO(string name, List<ProjectAnalysisBarChartDataRTO> values)
        {
            Name = name;
            // Keeps the caller's list itself, not a copy.
            Values = values;
        }

        [ProtoMember(1)]
        public string Name { get; set; }

        [ProtoMember(2)]
        public List<ProjectAnalysisBarChartDataRTO> Values { get; set; }

        /// <summary>
        /// Not set by the constructor, so it keeps its enum default unless it is assigned or read
        /// from the stream, whereas workspace bars start at Lowest.
        /// </summary>
        [ProtoMember(3)]
        public BestPerformerIdentificationRTO BestPerformerIdentification { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
