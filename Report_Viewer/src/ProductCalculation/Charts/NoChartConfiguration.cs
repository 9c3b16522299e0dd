/*
 * Marker configuration that makes ChartConfigurationViewModel.DrawChart show no chart.
 */
namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public class NoChartConfiguration : IChartConfiguration
    {
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
