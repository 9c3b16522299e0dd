/*
 * One point of a line chart: a value at a time, both stored as doubles.
 */
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.charts
{
    [ProtoContract]
    public class LineChartItemRTO
    {
        [ProtoMember(1)]
        public double Time { get; set; }

        [ProtoMember(2)]
        public double Value { get; set; }
    }
}
