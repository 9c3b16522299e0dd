using System.Windows.Media;
using DALDAREL.Gui.WPF.ViewModels;

namespace Report_Viewer.Calculation.ProjectAnalysis
{
    /// <summary>
    /// Chart view model for project analysis. It raises ScaleChart with the smallest value and
    /// reports a height that grows with the bar count.
    /// </summary>
    public class ProjectAnalysisChartViewModel : WorkspaceViewModel
    {
        //===========================================================================================
        // Fields
        //===========================================================================================
        private ProjectAnalysisItemViewModel _analysisData;

        //===========================================================================================
        // Properties
        //===========================================================================================
        /// <summary>
        /// Analysis statistics view models
        /// </summary>
        public ProjectAnalysisItemViewModel AnalysisData
        {
            get { return _analysisData; }
            set
            {
                _analysisData = value;
                OnPropertyChanged("AnalysisData");
            }
        }

        //===========================================================================================
        // Events
        //===========================================================================================
        /// <summary>
        /// A delegate which defines the parameters for each of the project analysis events
        /// </summary>
        public delegate void EventHandler(double minimum);

        /// <summary>
        /// Event raised when the bar chart needs to be resized
        /// </summary>
        public event EventHandler ScaleChart;

        //===========================================================================================
        // Constructor
        //===========================================================================================
        public ProjectAnalysisChartViewModel(ProjectAnalysisItemViewModel analysisData)
        {
            AnalysisData = analysisData;
        }

        //===========================================================================================
        // Methods
        //===========================================================================================
        /// <summary>
        /// Resets the size of the chart
        /// </summary>
        public int ChartSize()
        {
            // An empty SeriesData leaves minValue at double.MaxValue. That is not negative, so the
            // axis minimum is set to 0.
            var maxValueCount = 0;
            var minValue = double.MaxValue;
            foreach (var series in AnalysisData.SeriesData)
            {
                foreach (var value in series.Values)
                {
                    if (value.Value < minValue)
                        minValue = value.Value;
                    // This counts values across all series, not the largest series. Two series of
                    // 3 values count as 6.
                    maxValueCount++;
                }
            }
            ScaleChart?.Invoke(minValue);
            // 35 pixels per bar, so 6 values give 210.
            return maxValueCount * 35;
        }

        /// <summary>
        /// Height of the chart in total pixels (used to modify the scroll viewer)
        /// One chart row is equal to 35 pixels
        /// </summary>
        public int ChartHeight
        {
            // Every read goes through ChartSize, so fetching the height also raises ScaleChart
            // again.
            get { return ChartSize(); }
        }

        /// <summary>
        /// Returns the brush of the bar value on a workspace by (series, values index)
        /// </summary>
        public Brush GetBrushOfBar(int seriesIndex, int valueIndex)
        {
            // Returns a fresh brush per call. Black is used when AnalysisData is null or either
            // index is out of range.
            return (AnalysisData != null && AnalysisData.SeriesData.Count > seriesIndex && AnalysisData.SeriesData[seriesIndex].Values.Count > valueIndex) ? new SolidColorBrush(AnalysisData.SeriesData[seriesIndex].Values[valueIndex].Color) : Brushes.Black;
        }
    }
}
