/*
 * One line chart point. Time drives the X axis maximum fallback and Value drives the Y axis
 * maximum fallback in LineChartConfiguration.
 */
namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public class LineChartItem
    {
        public LineChartItem(double time, double value)
        {
            Time = time;
            Value = value;
        }

        public LineChartItem() { }

        public double Time { get; set; }
        public double Value { get; set; }
    }
}
