/*
 * One bar of a workspace analysis chart with a name, value, colour and best-performer setting. The
 * colour travels only through the private FontColorSerialized array.
 */
using ProtoBuf;
using System;
using System.Windows.Media;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [Serializable]
    [ProtoContract]
    public class WorkspaceAnalysisBarChartDataRTO
    {
        private WorkspaceAnalysisBarChartDataRTO()
        {
        }

        public WorkspaceAnalysisBarChartDataRTO(string name, double value, Color color)
        {
            Name = name;
            Value = value;
            Color = color;
            // New bars default to Lowest; the private constructor skips this, so deserialized bars
            // take the stream's value or the enum default.
            BestPerformerIdentification = BestPerformerIdentificationRTO.Lowest;
        }

        [ProtoMember(1)]
        public BestPerformerIdentificationRTO BestPerformerIdentification { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        /// <summary>
        /// Not a proto member; only FontColorSerialized carries it, as the bytes A, R, G and B.
        /// </summary>
        public Color Color { get; set; }

        [ProtoMember(3)]
        private byte[] FontColorSerialized
        {
            get { return new byte[] { Color.A, Color.R, Color.G, Color.B }; }
            set { Color = new Color() { A = value[4], R = value[5], G = value[6], B = value[7] }; }
        }

        [ProtoMember(4)]
        public double Value { get; set; }
    }
}
