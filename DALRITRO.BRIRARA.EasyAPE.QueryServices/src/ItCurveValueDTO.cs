/*
 * Holds one point of a current-over-time curve: an ampere value at an absolute time in
 * milliseconds plus an order index, and an optional time step since the previous point that only
 * the four-argument constructor can set.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class ItCurveValueDTO
    {
        private double? deltaMilliSeconds;

        public ItCurveValueDTO()
            : this(0, 0, 0)
        {
        }

        public ItCurveValueDTO(double ampere, double absoluteMilliSeconds, int orderIndex)
        {
            Ampere = ampere;
            AbsoluteMilliSeconds = absoluteMilliSeconds;
            OrderIndex = orderIndex;
        }

        public ItCurveValueDTO(double ampere, double absoluteMilliSeconds, int orderIndex, double deltaMilliSeconds)
        {
            Ampere = ampere;
            AbsoluteMilliSeconds = absoluteMilliSeconds;
            OrderIndex = orderIndex;
            this.deltaMilliSeconds = deltaMilliSeconds;
        }

        public string Id { get; set; }
        public double Ampere { get; set; }
        public double AbsoluteMilliSeconds { get; set; }
        public int OrderIndex { get; set; }

        /// <summary>
        /// Throws InvalidOperationException unless the instance came from the four-argument
        /// constructor, as the ones built by CalculatedItCurveValues do.
        /// </summary>
        public double DeltaMilliSeconds()
        {
            if (!deltaMilliSeconds.HasValue)
            {
                throw new InvalidOperationException("DeltaMilliSeconds was not set. Cannot return a value.");
            }

            return deltaMilliSeconds.Value;
        }
    }
}
