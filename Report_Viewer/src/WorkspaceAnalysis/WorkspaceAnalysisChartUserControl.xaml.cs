/*
 * Code-behind for a bar chart bound to a WorkspaceAnalysisChartViewModel. When the DataContext
 * changes, it attaches ReCreateAxis to the view model's ScaleChart event. On Loaded it calls
 * ChartSize so that event fires with the smallest value. After each chart refresh it recolours the
 * bars through GetBrushOfBar. All three handlers ignore any other DataContext type.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Charts;

namespace Report_Viewer.Calculation.WorkspaceAnalysis
{
    /// <summary>
    /// Interaction logic for WorkspaceAnalysisChartUserControl.xaml
    /// </summary>
    public partial class WorkspaceAnalysisChartUserControl : UserControl
    {
        //===========================================================================================
        // Constructor
        //===========================================================================================
        /// <summary>
        /// Initializes a new instance of <see cref="WorkspaceAnalysisChartUserControl"/>
        /// </summary>
        public WorkspaceAnalysisChartUserControl()
        {
            InitializeComponent();
            DataContextChanged += WorkspaceAnalysisChartUserControl_DataContextChanged;
            Loaded += WorkspaceAnalysisChartUserControl_Loaded;
            // Because this is wired in code, recolouring follows every RefreshCompleted of
            // DataChart for the control's whole lifetime.
            DataChart.RefreshCompleted += BarChart_OnRefreshCompleted;

        }

        private void WorkspaceAnalysisChartUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var workspaceChartViewModel = DataContext as WorkspaceAnalysisChartViewModel;
            // The returned height is discarded; only the ScaleChart event raised inside ChartSize
            // matters here.
            workspaceChartViewModel?.ChartSize();
        }

        private void WorkspaceAnalysisChartUserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var workspaceChartViewModel = DataContext as WorkspaceAnalysisChartViewModel;
            if (workspaceChartViewModel != null)
                workspaceChartViewModel.ScaleChart += ReCreateAxis;
        }

        /// <summary>
        /// Resets the size of the chart
        /// </summary>
        public void ReCreateAxis(double minValue)
        {
            var axis = DataChart.Axes?.OfType<NumericXAxis>().FirstOrDefault();
            if (axis == null) return;
            // A minimum of -40 becomes the axis minimum, so negative bars show. Any non-negative
            // minimum sets the axis to 0, including double.MaxValue from empty data.
            if (minValue < 0)
            {
                axis.MinimumValue = minValue;
            }
            else
            {
                axis.MinimumValue = 0;
            }
        }

        private void BarChart_OnRefreshCompleted(object sender, System.EventArgs e)
        {
            var dataContext = DataContext as WorkspaceAnalysisChartViewModel;
            if (dataContext == null) return;
            var seriesCollection = ((XamDataChart)sender).Series;
            var wantedSeriesIndex = 0;
            foreach (var series in seriesCollection)
            {
                if (series is BarSeries)
                {
                    var valueIndex = 0;
                    // Only Rectangle children count as bars: the n-th rectangle of the m-th
                    // BarSeries takes value n of series m, and m counts BarSeries only.
                    for (var index = 0; index < series.RootCanvas.Children.Count; index++)
                    {
                        if (!(series.RootCanvas.Children[index] is System.Windows.Shapes.Rectangle)) continue;
                        var bar = (System.Windows.Shapes.Rectangle) series.RootCanvas.Children[index];
                        // GetBrushOfBar returns black when either index lies beyond the view
                        // model's data.
                        bar.Fill = dataContext.GetBrushOfBar(wantedSeriesIndex, valueIndex);
                        bar.Stroke = System.Windows.Media.Brushes.White;
                        valueIndex++;
                    }
                    wantedSeriesIndex++;
                }
            }
        }
    }
}
