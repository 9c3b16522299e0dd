/*
 * Holds the data for one bar chart: its bars, the Y and X axis captions and a title.
 * BarChartViewModel copies these into bindable properties when
 * ChartConfigurationViewModel.DrawChart receives one. The shorter constructor titles the chart
 * "Chart".
 */
using System.Collections.Generic;

namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public class BarChartConfiguration : IChartConfiguration
    {

        private BarChartConfiguration() { }

        public BarChartConfiguration(List<BarChartItem> barChartItems, string yAxis, string xAxis,string title)
        {
            BarChartItems = barChartItems;
            YAxis = yAxis;
            XAxis = xAxis;
            Title = title;

           
        }

        public BarChartConfiguration(List<BarChartItem> barChartItems, string yAxis, string xAxis)
            :this(barChartItems,yAxis,xAxis, "Chart"){}


        public List<BarChartItem> BarChartItems { get; set; }
        public string YAxis { get; set; }
        public string XAxis { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Returns the runtime type name, so a subclass prints its own name.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
