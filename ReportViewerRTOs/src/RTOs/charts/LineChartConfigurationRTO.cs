/*
 * Configuration for a line chart: time–value points, an overlay value, axis captions, a title, and
 * a minimum and maximum for each axis.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs.charts
{
    [ProtoContract]
    public class LineChartConfigurationRTO : IChartConfigurationRTO
    {
        [ProtoMember(1)]
        public List<LineChartItemRTO> LineChartItems { get; set; }

        [ProtoMember(2)]
        public double Overlay { get; set; }

        [ProtoMember(3)]
        public string YAxis { get; set; }

        [ProtoMember(4)]
        public string XAxis { get; set; }

        [ProtoMember(5)]
        public string Title { get; set; }

        /// <summary>
        /// The ranges are plain doubles defaulting to 0, so in an unset configuration both bounds
        /// of each axis are 0.
        /// </summary>
        [ProtoMember(6)]
        public double XAxisMinRange { get; set; }

        [ProtoMember(7)]
        public double XAxisMaxRange { get; set; }

        [ProtoMember(8)]
        public double YAxisMinRange { get; set; }

        [ProtoMember(9)]
        public double YAxisMaxRange { get; set; }

        /// <summary>
        /// Gives the type name, like the other chart configurations.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
