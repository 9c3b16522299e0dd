/*
 * Configuration for a bar chart, holding its items, axis captions and title.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs.charts
{
    [ProtoContract]
    public class BarChartConfigurationRTO : IChartConfigurationRTO
    {
        [ProtoMember(1)]
        public List<BarChartItemRTO> BarChartItems { get; set; }

        [ProtoMember(2)]
        public string YAxis { get; set; }

        [ProtoMember(3)]
        public string XAxis { get; set; }

        [ProtoMember(4)]
        public string Title { get; set; }

        /// <summary>
        /// Returns the runtime type name, such as "BarChartConfigurationRTO", not the title.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
