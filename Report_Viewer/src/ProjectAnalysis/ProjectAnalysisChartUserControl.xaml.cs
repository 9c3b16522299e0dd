/*
 * Code-behind for a bar chart that accepts either a project or a workspace chart view model as its
 * DataContext. When the DataContext changes, it attaches ReCreateAxis to that view model's
 * ScaleChart event. On Loaded it calls ChartSize, which raises ScaleChart with the smallest bar
 * value, and ReCreateAxis then sets the numeric X axis minimum. After a chart refresh,
 * BarChart_OnRefreshCompleted repaints each bar rectangle with a brush the view model picks by
 * series position and value position.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Charts;
using Report_Viewer.Calculation.WorkspaceAnalysis;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProjectAnalysis
{
    /// <summary>
    /// Interaction logic for ProjectAnalysisChartUserControl.xaml
    /// </summary>
    public partial class ProjectAnalysisChartUserControl : UserControl
    {
        //===========================================================================================
        // Properties
        //===========================================================================================
        /// <summary>
        /// Current view of the project
        /// </summary>
        private ProjectAnalysisChartViewModel ViewModel
        {
            get { return DataContext as ProjectAnalysisChartViewModel; }
        }

        /// <summary>
        /// Current view of the workspace
        /// </summary>
        private WorkspaceAnalysisChartViewModel WorkspaceViewModel
        {
            get { return DataContext as WorkspaceAnalysisChartViewModel; }
        }

        //===========================================================================================
        // Constructor
        //===========================================================================================
        /// <summary>
        /// Initializes a new instance of <see cref="ProjectAnalysisChartUserControl"/> 
        /// </summary>
        public ProjectAnalysisChartUserControl()
        {
            InitializeComponent();
            // Loaded needs the ScaleChart handler to be attached already, because ChartSize raises
            // the event and does nothing more when no handler is attached.
            DataContextChanged += ProjectAnalysisChartUserControl_DataContextChanged;
            Loaded += ProjectAnalysisChartUserControl_Loaded;
        }

        private void ProjectAnalysisChartUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var workspaceChartViewModel = DataContext as WorkspaceAnalysisChartViewModel;
            // Both casts are tried because the DataContext may be either view model type, and at
            // most one of them matches. ChartSize's returned pixel height is discarded here; only
            // the event it raises matters.
            workspaceChartViewModel?.ChartSize();
            var analysisData = DataContext as ProjectAnalysisChartViewModel;
            analysisData?.ChartSize();
        }

        private void ProjectAnalysisChartUserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var workspaceChartViewModel = DataContext as WorkspaceAnalysisChartViewModel;
            // The handler is attached to whichever of the two view model types the new DataContext
            // has; any other value is ignored.
            if (workspaceChartViewModel != null)
                workspaceChartViewModel.ScaleChart += ReCreateAxis;

            var analysisData = DataContext as ProjectAnalysisChartViewModel;
            if (analysisData != null)
                analysisData.ScaleChart += ReCreateAxis;
        }

        /// <summary>
        /// Resets the size of the chart
        /// </summary>
        public void ReCreateAxis(double minValue)
        {
            // Uses the first NumericXAxis among the chart's axes; if there is none yet, the call
            // changes nothing.
            var axis = DataChart.Axes?.OfType<NumericXAxis>().FirstOrDefault();
            if (axis == null) return;
            // A minimum of -12.5 becomes the axis minimum, so negative bars stay visible. A
            // minimum of 3 sets the axis to 0, and so does double.MaxValue, which is what
            // ChartSize passes when there are no values.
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
            if (DataContext == null) return;
            var seriesCollection = ((XamDataChart)sender).Series;
            // wantedSeriesIndex counts only BarSeries, so other series kinds do not shift the
            // series index passed to GetBrushOfBar.
            var wantedSeriesIndex = 0;
            foreach (var series in seriesCollection)
            {
                if (series is BarSeries)
                {
                    var valueIndex = 0;
                    // Only Rectangle children of the series' RootCanvas count as bars, and other
                    // children do not advance valueIndex. For children [Rectangle, Path,
                    // Rectangle], value indexes 0 and 1 are used.
                    for (var index = 0; index < series.RootCanvas.Children.Count; index++)
                    {
                        if (!(series.RootCanvas.Children[index] is System.Windows.Shapes.Rectangle)) continue;
                        var bar = (System.Windows.Shapes.Rectangle)series.RootCanvas.Children[index];
                        // The workspace view model takes precedence, and otherwise the project
                        // view model supplies the brush. Either one returns black for indexes
                        // beyond its data.
                        if (WorkspaceViewModel == null)
                            bar.Fill = ViewModel.GetBrushOfBar(wantedSeriesIndex, valueIndex);
                        else
                            bar.Fill = WorkspaceViewModel.GetBrushOfBar(wantedSeriesIndex, valueIndex);
                        bar.Stroke = System.Windows.Media.Brushes.White;
                        valueIndex++;
                    }
                    wantedSeriesIndex++;
                }
            }
        }
    }
}
