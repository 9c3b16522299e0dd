/*
 * Bindable view model for one line chart, built by ChartConfigurationViewModel from a
 * LineChartConfiguration. It copies the captions, the overlay and the axis ranges, and uses the
 * title as DisplayName. It wraps each point, sorted by time, in a LineChartItemViewModel that
 * carries the same ranges. The ranges are get-only and fixed at construction, while the overlay
 * and the item collection can be replaced later with change notification.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DALDAREL.Gui.WPF.ViewModels;
using System.Linq;
namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public sealed class LineChartViewModel : WorkspaceViewModel
    {
        private ObservableCollection<LineChartItemViewModel> lineChartItems;
        private double lineChartOverlay;

        public LineChartViewModel()
        {
            // Only the designer may use this constructor. At run time it throws; in design mode it
            // fills sample captions, ranges, an overlay and four points.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                throw new InvalidOperationException("Parameter less constructor is only meant for design time.");
            }
            XAxis = "X AXIS";
            YAxis = "Y AXIS";
            XAxisMaxRange = 2.0;
            XAxisMinRange = 1.0;
            YAxisMaxRange = 2.0;
            YAxisMinRange = 1.0;
            LineChartOverlay = 12.0;
            LineChartItems = new ObservableCollection<LineChartItemViewModel>
            {
                new LineChartItemViewModel(new LineChartItem { Time = 5, Value = 5 }, XAxisMinRange, XAxisMaxRange, YAxisMinRange, YAxisMaxRange),
                new LineChartItemViewModel(new LineChartItem { Time = 6, Value = 12 }, XAxisMinRange,XAxisMaxRange, YAxisMinRange, YAxisMaxRange),
                new LineChartItemViewModel(new LineChartItem { Time = 9, Value = 8 }, XAxisMinRange,XAxisMaxRange, YAxisMinRange, YAxisMaxRange),
                new LineChartItemViewModel(new LineChartItem { Time = 14, Value = 2 }, XAxisMinRange,XAxisMaxRange, YAxisMinRange, YAxisMaxRange),
            };
        }

        public LineChartViewModel(LineChartConfiguration lineChartConfiguration)
        {
            LineChartOverlay = lineChartConfiguration.Overlay;
            XAxisMinRange = lineChartConfiguration.XAxisMinRange;
            // The maximum is read through the configuration's getter, so an unset maximum arrives
            // already replaced by the largest data value.
            XAxisMaxRange = lineChartConfiguration.XAxisMaxRange;
            YAxisMinRange = lineChartConfiguration.YAxisMinRange;
            YAxisMaxRange = lineChartConfiguration.YAxisMaxRange;
            YAxis = lineChartConfiguration.YAxis;
            XAxis = lineChartConfiguration.XAxis;


            DisplayName = lineChartConfiguration.Title;

            // All four ranges are assigned above this line, so every wrapped point gets the final
            // values. Points are ordered by Time, e.g. times 9, 5, 14 become 5, 9, 14, and a null
            // point list makes OrderBy throw ArgumentNullException.
            LineChartItems = new ObservableCollection<LineChartItemViewModel>(
             lineChartConfiguration.LineChartItems.OrderBy(x => x.Time)
                 .Select(x => new LineChartItemViewModel(x, XAxisMinRange, XAxisMaxRange, YAxisMinRange, YAxisMaxRange)));
        }

        public string XAxis { get; private set; }
        public string YAxis { get; private set; }
        public double XAxisMinRange { get; }
        public double XAxisMaxRange { get; }
        public double YAxisMinRange { get; }
        public double YAxisMaxRange { get; }

        public double LineChartOverlay
        {
            get { return lineChartOverlay; }
            set
            {
                lineChartOverlay = value;
                OnPropertyChanged("LineChartOverlay");
            }
        }

        public ObservableCollection<LineChartItemViewModel> LineChartItems
        {
            get { return lineChartItems; }
            set
            {
                lineChartItems = value;
                OnPropertyChanged("LineChartItems");
            }
        }
    }
}
