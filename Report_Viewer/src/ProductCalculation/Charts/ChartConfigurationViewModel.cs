/*
 * Holds the chart shown in one chart slot and replaces it on request. DrawChart asks the
 * calculation service for chart A or chart B of a channel, chosen by the flag given at
 * construction, and wraps the returned configuration in the matching view model. SelectedChart
 * raises change notification, so bound views follow each swap; Clear and NoChartConfiguration both
 * leave it null.
 */
using Report_Viewer.Calculation.Services;
using DALDAREL.Gui.WPF.ViewModels;

namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public class ChartConfigurationViewModel : WorkspaceViewModel
    {
        private readonly AbstractCalculationService calculationService;
        private readonly string chartName;

        public ChartConfigurationViewModel(string chartName, AbstractCalculationService calculationService,bool chartType)
        {
            _chartType = chartType;
            this.chartName = chartName;
            this.calculationService = calculationService;
        }

        private WorkspaceViewModel _selectedChart;

        public WorkspaceViewModel SelectedChart
        {
            get { return _selectedChart; }
            set
            {
                _selectedChart = value;
                OnPropertyChanged("SelectedChart");
            }
        }

        private bool _chartType;

        //Chart A -> True
        //Chart B -> False


        public void DrawChart(int channelNumber)
        {
            var chart = _chartType?
                   calculationService.GetChartA(channelNumber): 
                    calculationService.GetChartB(channelNumber);

            

            // The type tests run in order. NoChartConfiguration means no chart, and any other
            // type, including a null from the service, falls through to the ApplicationException.
            if (chart is NoChartConfiguration)
            {
                SelectedChart = null;
            }
            else if (chart is BarChartConfiguration)
            {
                // A fresh view model is built on every call, so redrawing the same channel still
                // replaces SelectedChart.
                SelectedChart = new BarChartViewModel((BarChartConfiguration) chart);
            }
            else if (chart is LineChartConfiguration)
            {
                SelectedChart = new LineChartViewModel((LineChartConfiguration)chart);
            }
            else
            {
                throw new System.ApplicationException("Unknown Chart Type");
            }
        }

        public void Clear()
        {
            SelectedChart = null;
        }
    }
}
