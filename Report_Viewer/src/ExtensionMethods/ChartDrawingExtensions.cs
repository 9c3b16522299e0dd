/*
 * Turns a list of load profile curve values into chart items, ordered by OrderIndex so points are
 * plotted in sequence whatever the input order.
 */
using System.Collections.Generic;
using System.Linq;
using Report_Viewer.Calculation.ProductCalculation.Charts;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
namespace Report_Viewer.Calculation.ExtensionMethods
{
    public static class ChartDrawingExtensions
    {
        public static List<LoadProfileChartItem> PrepareDataForChart(this List<ItCurveValueDTO> list)
        {
            // OrderBy is stable, so entries with equal OrderIndex keep their input order, and the
            // source list is left unchanged.
            var orderedList = list.OrderBy(x => x.OrderIndex).ToList();
            var result = new List<LoadProfileChartItem>();
            double lastMilliseconds = 0;
            foreach (var item in orderedList)
            {    //pushed milliseconds with time offset to position the items horizontally
                result.Add(new LoadProfileChartItem(item.Ampere, item.AbsoluteMilliSeconds + lastMilliseconds, item.OrderIndex));
            }
            return result;
        }
    }
}
