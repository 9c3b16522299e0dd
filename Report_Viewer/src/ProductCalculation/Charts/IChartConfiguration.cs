/*
 * Abstract base of chart configurations; XmlInclude lets XmlSerializer handle its three subclasses
 * where the base type is declared.
 */
using System.Xml.Serialization;

namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    [XmlInclude(typeof(BarChartConfiguration))]
    [XmlInclude(typeof(LineChartConfiguration))]
    [XmlInclude(typeof(NoChartConfiguration))]
    public abstract class IChartConfiguration
    {

    }
}
