/*
 * Computes the effective (root-mean-square) current of a piecewise-linear current-over-time curve.
 * The points are sorted by OrderIndex, the square of the linear interpolation is integrated
 * exactly on each segment, the sum is divided by the last point's time, and the square root is
 * rounded to three decimals. CalculateEffectiveOfItCurve forwards to CalculateEffectiveOfItCurve2.
 * Empty input gives 0 A, and a single point gives its own current unrounded.
 */
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    public class ItCurveCalculation
    {
        /// <summary>
        /// Follows the same steps as CalculateEffectiveOfItCurve2, except that every segment's
        /// terms are evaluated on absolute start and end times rather than on times measured from
        /// the segment start.
        /// </summary>
        public PhysicalQuantity CalculateEffectiveOfItCurve_deprecated(IList<ItCurveValueDTO> itValues)
        {
            if (!itValues.Any())
            {
                return new PhysicalQuantity(0, "A");
            }

            if (itValues.Count == 1)
            {
                return new PhysicalQuantity(itValues.First().Ampere, "A"); 
            }

            var values = new List<ItCurveValueDTO>(itValues.OrderBy(x => x.OrderIndex));

            var t = GetTimeOfPeriod(values);
            var integralSum = 0.0;

            double result;
            if (itValues.Count > 1)
            {
                for (var i = 0; i < values.Count - 1; i++)
                {
                    var leftItem = values[i];
                    var rightItem = values[i + 1];

                    var yDiff = rightItem.Ampere - leftItem.Ampere;
                    var xDiff = rightItem.AbsoluteMilliSeconds - leftItem.AbsoluteMilliSeconds;

                    double slope;
                    if (System.Math.Abs(xDiff) < 1E-06)
                    {
                        slope = 0;
                    }
                    else
                    {
                        slope = yDiff / xDiff;
                    }

                    double item1 = slope * slope / 3 * (rightItem.AbsoluteMilliSeconds * rightItem.AbsoluteMilliSeconds * rightItem.AbsoluteMilliSeconds - leftItem.AbsoluteMilliSeconds * leftItem.AbsoluteMilliSeconds * leftItem.AbsoluteMilliSeconds);
                    double item2 = leftItem.Ampere * slope * (rightItem.AbsoluteMilliSeconds * rightItem.AbsoluteMilliSeconds - leftItem.AbsoluteMilliSeconds * leftItem.AbsoluteMilliSeconds);
                    double item3 = leftItem.Ampere * leftItem.Ampere * xDiff;

                    integralSum += item1 + item2 + item3;
                }
                result = integralSum * (1/t);
            }
            else
            {
                result = itValues.First().Ampere;
            }

            return new PhysicalQuantity(System.Math.Round(System.Math.Sqrt(result), 3), "A");
        }

        /// <summary>
        /// Entry point used by ItCurveViewModel.CalculateItCurve. itValues must not be null,
        /// because Any throws on null.
        /// </summary>
        public PhysicalQuantity CalculateEffectiveOfItCurve(IList<ItCurveValueDTO> itValues)
        {
            return CalculateEffectiveOfItCurve2(itValues);
        }

        public PhysicalQuantity CalculateEffectiveOfItCurve2(IList<ItCurveValueDTO> itValues)
        {
            if (!itValues.Any())
            {
                return new PhysicalQuantity(0, "A");
            }

            if (itValues.Count == 1)
            {
                return new PhysicalQuantity(itValues.First().Ampere, "A");
            }

            // Segments follow the OrderIndex order; the times themselves are taken as given, not
            // re-sorted.
            var values = new List<ItCurveValueDTO>(itValues.OrderBy(x => x.OrderIndex));
            var t = GetTimeOfPeriod(values);
            var integralSum = 0.0;

            double result;
            if (itValues.Count > 1)
            {
                for (var i = 0; i < values.Count - 1; i++)
                {
                    var leftItem = values[i];
                    var rightItem = values[i + 1];

                    var yDiff = rightItem.Ampere - leftItem.Ampere;
                    var xDiff = rightItem.AbsoluteMilliSeconds - leftItem.AbsoluteMilliSeconds;
                    double slope;
                    // Two points with practically the same time form a step. With slope 0 and
                    // xDiff near 0, that step adds almost nothing to the integral.
                    if (System.Math.Abs(xDiff) < 1E-06)
                    {
                        slope = 0;
                    }
                    else
                    {
                        slope = yDiff / xDiff;
                    }

                    var slope2 = slope * slope;
                    var leftAmpere = leftItem.Ampere;
                    var leftAmpere2 = leftAmpere * leftAmpere;

                    var time = leftItem.AbsoluteMilliSeconds;
                    var timeNext = rightItem.AbsoluteMilliSeconds;

                    // From the second segment on, the origin moves to the segment start, so the
                    // segment runs from 0 to its duration. The first segment keeps its absolute
                    // times.
                    if (i > 0)
                    {
                        timeNext -= time;
                        time = 0;
                    }

                    var time2 = time * time;
                    var time3 = time2 * time;

                    var timeNext2 = timeNext * timeNext;
                    var timeNext3 = timeNext2 * timeNext;

                    // Together, item1, item2 and item3 are the integral of (a + s·τ)² over the
                    // segment: s²·τ³/3 + a·s·τ² + a²·τ.
                    var item1 = slope2 * (timeNext3 - time3) /3;
                    var item2 = leftAmpere * slope * (timeNext2 - time2);
                    var item3 = leftAmpere2 * (timeNext - time);

                    integralSum += item1 + item2 + item3;                                                        
                }
                // Worked example: points (0 ms, 0 A), (10 ms, 2 A) and (20 ms, 2 A). The first
                // segment has slope 0.2 and gives 0.04·1000/3 = 13.333. The second gives 4·10 =
                // 40. Then 53.333/20 = 2.667, and its square root is 1.633 A. If the last time is
                // 0, 1/t is infinite.
                result = integralSum * (1 / t);
            }
            else
            {
                result = itValues.First().Ampere;
            }

            return new PhysicalQuantity(System.Math.Round(System.Math.Sqrt(result), 3), "A");
        }


        /// <summary>
        /// The period is taken as the last sorted point's absolute time, so it implicitly starts at
        /// time zero.
        /// </summary>
        private double GetTimeOfPeriod(IList<ItCurveValueDTO> itValues)
        {
            return itValues.Last().AbsoluteMilliSeconds;
        }
    }
}
