/*
 * Sizes a bar chart for one WorkspaceAnalysisItemViewModel and supplies bar brushes from the
 * colours already set on its values. ChartSize counts the bars, reports the smallest value through
 * ScaleChart and returns a size of 35 per bar, and ChartHeight calls it on every read.
 */
using System;
using System.Windows.Media;
using DALDAREL.Gui.WPF.ViewModels;

namespace Report_Viewer.Calculation.WorkspaceAnalysis
{
    public class WorkspaceAnalysisChartViewModel : WorkspaceViewModel
    {
        private WorkspaceAnalysisItemViewModel _analysisData;
        #region constructor

        public WorkspaceAnalysisChartViewModel(WorkspaceAnalysisItemViewModel analysisData)
        {
            AnalysisData = analysisData;
        }

        #endregion

        #region public properties

        public WorkspaceAnalysisItemViewModel AnalysisData
        {
            get => _analysisData;
            set
            {
                _analysisData = value;
                OnPropertyChanged("AnalysisData");
            }
        }

        #endregion

        #region public events

        /// <summary>
        /// Uses the nested EventHandler delegate declared below, which hides System.EventHandler
        /// inside this class and passes only the minimum value.
        /// </summary>
        public event EventHandler ScaleChart;

        #endregion

        #region public methods
        /// <summary>
        /// Example: two series with 3 and 2 values give 5 bars and a size of 175. With no values
        /// the minimum stays double.MaxValue and is still passed to the handlers. AnalysisData must
        /// be set, since its SeriesData is read without a null check.
        /// </summary>
        public int ChartSize()
        {

            int length = 0;
            double minimum=double.MaxValue;
            foreach (var projectAnalysisChartItemViewModel in _analysisData.SeriesData)
            {
                foreach (var value in projectAnalysisChartItemViewModel.Values)
                {
                    if (value.Value<minimum)
                    {
                        minimum = value.Value;
                    }

                    length += 1;
                }
            }

            if (ScaleChart != null)
                ScaleChart(minimum);

            return length*35;
        }

        /// <summary>
        /// Each read recalculates the size and raises ScaleChart again.
        /// </summary>
        public int ChartHeight => ChartSize();

        /// <summary>
        /// Falls back to black when AnalysisData is null or an index is past the end; a new brush
        /// is created on each call.
        /// </summary>
        public Brush GetBrushOfBar(int seriesIndex, int valueIndex)
        {
            if (AnalysisData != null && AnalysisData.SeriesData.Count > seriesIndex)
            {
                if (AnalysisData.SeriesData[seriesIndex].Values.Count > valueIndex)
                {
                    return new SolidColorBrush(AnalysisData.SeriesData[seriesIndex].Values[valueIndex].Color);
                }
            }
            

            return Brushes.Black;
        }

        #endregion

        public delegate void EventHandler(double minimum);
    }
}
