/*
 * One bar of a project analysis chart, holding a name, value, colour and filter tokens. Color
 * itself is not a proto member; it is written and read through the private FontColorSerialized
 * array, so the two must stay in step.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [Serializable]
    [ProtoContract]
    public class ProjectAnalysisBarChartDataRTO
    {
        /// <summary>
        /// A non-public constructor for protobuf-net; other code must use the full constructor.
        /// </summary>
        private ProjectAnalysisBarChartDataRTO()
        {
        }

        public ProjectAnalysisBarChartDataRTO(string name, double value, Color color, List<string> filterTokens)
        {
            Name = name;
            Color = color;
            Value = value;
            // Stores the caller's list reference, so later changes to that list show up here.
            FilterTokens = filterTokens;
        }

        [ProtoMember(1)]
        public string Name { get; set; }

        /// <summary>
        /// Colour travels as A, R, G, B bytes, e.g. opaque red is {255,255,0,0}; read back from
        /// bytes 4 to 7, after the getter's four.
        /// </summary>
        [ProtoMember(2)]
        private byte[] FontColorSerialized
        {
            get { return new byte[] { Color.A, Color.R, Color.G, Color.B }; }
            set { Color = new Color() { A = value[4], R = value[5], G = value[6], B = value[7] }; }
        }

        /// <summary>
        /// Has no ProtoMember; its only route into the protobuf stream is FontColorSerialized.
        /// </summary>
        public Color Color { get; set; }

        [ProtoMember(3)]
        public double Value { get; set; }

        [ProtoMember(4)]
        public List<string> FilterTokens { get; set; }
    }
}
