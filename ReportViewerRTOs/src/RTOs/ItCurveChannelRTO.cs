/*
 * Pairs a channel with a curve made of ampere and millisecond points, a list that starts empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class ItCurveChannelRTO
    {
        [ProtoMember(1)]
        public ScpChannelRTO Channel { get; set; }

        [ProtoMember(2)]
        public List<ScenarioItCurveItemRTO> ItCurve { get; set; } = new List<ScenarioItCurveItemRTO>();
    }
}
