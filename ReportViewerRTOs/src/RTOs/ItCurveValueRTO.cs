using System;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// Transport object for a single point of an It-Curve.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class ItCurveValueRTO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ItCurveValueRTO() : this(0d, 0d, 0) { }

        /// <summary>
        /// Constructor for <see cref="ItCurveValueRTO"/>
        /// </summary>
        /// <param name="ampere">The current in ampere.</param>
        /// <param name="absoluteMilliSeconds">The absolute time in milliseconds.</param>
        /// <param name="orderIndex">The position of this point in the curve.</param>
        public ItCurveValueRTO(double ampere, double absoluteMilliSeconds, int orderIndex)
        {
            // The parameterless constructor chains here with zeros, so a new point starts at 0 A,
            // 0 ms and index 0. Id is never set by either constructor and stays null until
            // assigned.
            Ampere = ampere;
            AbsoluteMilliSeconds = absoluteMilliSeconds;
            // OrderIndex is stored as given; nothing here checks it against AbsoluteMilliSeconds
            // or for duplicates within a curve.
            OrderIndex = orderIndex;
        }

        /// <summary>
        /// Gets or sets the id of this point.
        /// </summary>
        [ProtoMember(1)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the current in ampere.
        /// </summary>
        [ProtoMember(2)]
        public double Ampere { get; set; }

        /// <summary>
        /// Gets or sets the absolute time in milliseconds.
        /// </summary>
        [ProtoMember(3)]
        public double AbsoluteMilliSeconds { get; set; }

        /// <summary>
        /// Gets or sets the position of this point in the curve.
        /// </summary>
        [ProtoMember(4)]
        public int OrderIndex { get; set; }
    }
}
