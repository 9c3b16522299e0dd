/*
 * One point of a load profile: a current in amperes, an absolute time in milliseconds and an index
 * that LoadProfileChartViewModel sorts by.
 */
namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public class LoadProfileChartItem
    {
        public LoadProfileChartItem(double ampere, double absoluteMilliSeconds, int orderIndex)
        {
            Ampere = ampere;
            MilliSeconds = absoluteMilliSeconds;
            OrderIndex = orderIndex;
        }

        public double Ampere{get;set;}
        public double MilliSeconds{get;set;}
        public int OrderIndex { get; set; }
    }
}
