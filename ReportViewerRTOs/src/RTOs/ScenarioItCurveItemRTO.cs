/*
 * One curve point: a current in amperes at a time in milliseconds.
 */
using System;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class ScenarioItCurveItemRTO
    {
        [ProtoMember(1)]
        public double Ampere { get; set; }

        [ProtoMember(2)]
        public double MilliSeconds { get; set; }
    }
}
