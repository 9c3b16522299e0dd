using System.Windows.Media;
using DALDAREL.Gui.WPF.ViewModels;

namespace Report_Viewer.Calculation.WorkspaceAnalysis
{
    /// <summary>
    /// Chart view model for workspace analysis. It raises ScaleChart with the smallest value and
    /// sizes the chart by bar count.
    /// </summary>
    public class WorkspaceAnalysisChartViewModel : WorkspaceViewModel
    {
        //===========================================================================================
        // Fields
        //===========================================================================================
        private WorkspaceAnalysisItemViewModel _analysisData;

        //===========================================================================================
        // Properties
        //===========================================================================================
        /// <summary>
        /// Analysis statistics view models
        /// </summary>
        public WorkspaceAnalysisItemViewModel AnalysisData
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
        public WorkspaceAnalysisChartViewModel(WorkspaceAnalysisItemViewModel analysisData)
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
            // With no values, minValue stays double.MaxValue. ReCreateAxis then treats it as
            // non-negative and uses 0.
            var maxValueCount = 0;
            var minValue = double.MaxValue;
            foreach (var series in AnalysisData.SeriesData)
            {
                foreach (var value in series.Values)
                {
                    if (value.Value < minValue)
                        minValue = value.Value;
                    // This counts values across all series together, so 4 series of 5 values count
                    // as 20.
                    maxValueCount++;
                }
            }
            ScaleChart?.Invoke(minValue);
            // 35 pixels per bar, so 20 values give 700 pixels.
            return maxValueCount * 35;
        }

        /// <summary>
        /// Height of the chart in total pixels (used to modify the scroll viewer)
        /// One chart row is equal to 35 pixels
        /// </summary>
        public int ChartHeight
        {
            // Reading the height also raises ScaleChart through ChartSize.
            get { return ChartSize(); }
        }

        /// <summary>
        /// Returns the brush of the bar value on a workspace by (series, values index)
        /// </summary>
        public Brush GetBrushOfBar(int seriesIndex, int valueIndex)
        {
            // Builds a new brush on every call. It falls back to black when AnalysisData is null
            // or the series or value index is beyond the data.
            return (AnalysisData != null && AnalysisData.SeriesData.Count > seriesIndex && AnalysisData.SeriesData[seriesIndex].Values.Count > valueIndex) ? new SolidColorBrush(AnalysisData.SeriesData[seriesIndex].Values[valueIndex].Color) : Brushes.Black;
        }
    }
}
