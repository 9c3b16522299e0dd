/*
 * One bar of a bar chart: a label, a numeric value and a colour, which
 * BarChartViewModel.GetBrushOfBar turns into the bar's fill.
 */
using System.Windows.Media;

namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public class BarChartItem
    {
        private BarChartItem(){}
        public BarChartItem(string name, double value, Color color)
        {
            Name = name;
            Value = value;
            Color = color;
        }

        public string Name { get; set; }
        public double Value { get; set; }
        public Color Color { get; set; }
    }
}
