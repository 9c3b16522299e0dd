/*
 * Holds the data for one line chart: time/value points, an overlay value, axis captions, a title
 * and axis ranges. Each axis maximum falls back to the largest point on that axis while it is left
 * near zero; the minimums are returned as stored. LineChartViewModel reads the ranges once, when
 * it is built, so later setter calls do not reach an existing view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public class LineChartConfiguration : IChartConfiguration
    {
        private LineChartConfiguration() { }

        public LineChartConfiguration(List<LineChartItem> lineChartItems, double overlay, string yAxis, string xAxis, string title)
        {
            LineChartItems = lineChartItems;
            Overlay = overlay;
            YAxis = yAxis;
            XAxis = xAxis;
            Title = title;


        }

        public LineChartConfiguration(List<LineChartItem> lineChartItems, double overlay, string yAxis, string xAxis)
            : this(lineChartItems, overlay, yAxis, xAxis, "Chart") { }



        public List<LineChartItem> LineChartItems { get; set; }
        public double Overlay { get; set; }
        public string YAxis { get; set; }
        public string XAxis { get; set; }

        public double XAxisMinRange { get; set; }

        private double _xAxisMaxRange;

        public double XAxisMaxRange
        {
            get
            {
                // A stored maximum within 0.1 of zero counts as unset. With points at times 5, 6,
                // 9 and 14, a stored 0 or 0.05 reads as 14, while a stored 20 reads as 20.
                if (Math.Abs(_xAxisMaxRange) < 0.1)
                {
                    return GetMaxXValue();
                }
                return _xAxisMaxRange;
            }
            set { _xAxisMaxRange = value; }
        }


        private double GetMaxXValue()
        {
            // A null or empty point list yields 0, so an unset maximum on an empty chart also
            // reads 0.
            return LineChartItems != null && LineChartItems.Any() ? LineChartItems.Max(x => x.Time) : 0;
        }

        private double GetMaxYValue()
        {
            return LineChartItems != null && LineChartItems.Any() ? LineChartItems.Max(x => x.Value) : 0;
        }


        public double YAxisMinRange { get; set; }

        private double _yAxisMaxRange;

        public double YAxisMaxRange
        {
            get
            {
                // The same near-zero fallback as XAxisMaxRange, using the largest point Value
                // instead of Time.
                if (Math.Abs(_yAxisMaxRange) < 0.1)
                {
                    return GetMaxYValue();
                }
                return _yAxisMaxRange;
            }
            set { _yAxisMaxRange = value; }
        }

        /// <summary>
        /// The four Set methods only forward to the property setters. Passing 0 to a maximum setter
        /// brings back the data-driven fallback.
        /// </summary>
        public void SetYAxisMinRange(double minRange)
        {
            this.YAxisMinRange = minRange;
        }

        public void SetXAxisMinRange(double minRange)
        {

            this.XAxisMinRange = minRange;
        }

        public void SetYAxisMaxRange(double maxRange)
        {
            this.YAxisMaxRange = maxRange;

        }
        public void SetXAxisMaxRange(double maxRange)
        {
            this.XAxisMaxRange = maxRange;
        }

        public string Title { get; set; }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
