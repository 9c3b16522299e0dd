/*
 * A chart configuration with no data; ToString returns "NoChartConfigurationRTO".
 */
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.charts
{
    [ProtoContract]
    public class NoChartConfigurationRTO : IChartConfigurationRTO
    {
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
