/*
 * Wraps one line chart point together with the chart's axis ranges. A per-point binding can then
 * reach the point's Time and Value and the shared minimum and maximum of each axis. The
 * constructor takes the x range before the y range.
 */
namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public class LineChartItemViewModel
    {
        public LineChartItem ChartItem { get; set; }
        public double Xmin { get; set; }
        public double Ymin { get; set; }
        public double Xmax { get; set; }
        public double Ymax { get; set; }


        public double Time => ChartItem.Time;
        public double Value => ChartItem.Value;

        public LineChartItemViewModel(LineChartItem chartItem, double xmin, double xmax, double ymin, double ymax)
        {
            this.ChartItem = chartItem;
            this.Ymax = ymax;
            this.Ymin = ymin;
            this.Xmax = xmax;
            this.Xmin = xmin;
        }
    }
}
