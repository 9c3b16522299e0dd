using System.Xml.Serialization;
using ProtoBuf;
using ReportViewerRTOs.RTOs.charts;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// This interface represents a chart configuration object.
    /// </summary>
    [XmlInclude(typeof(BarChartConfigurationRTO))]
    [XmlInclude(typeof(LineChartConfigurationRTO))]
    [XmlInclude(typeof(NoChartConfigurationRTO))]
    [ProtoContract]
    [ProtoInclude(50, typeof(BarChartConfigurationRTO))]
    [ProtoInclude(51, typeof(LineChartConfigurationRTO))]
    [ProtoInclude(52, typeof(NoChartConfigurationRTO))]
    public abstract class IChartConfigurationRTO
    {
    }
}
