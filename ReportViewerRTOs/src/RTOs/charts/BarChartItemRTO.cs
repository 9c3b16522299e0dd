using ProtoBuf;
using System.Windows.Media;

namespace ReportViewerRTOs.RTOs.charts
{
    [ProtoContract]
    public class BarChartItemRTO
    {
        [ProtoMember(1)]
        public string Name { get; set; }

        [ProtoMember(2)]
        public double Value { get; set; }

        /// <summary>
        /// WPF Color is not written directly; it is carried through FontColorSerialized as four
        /// bytes.
        /// </summary>
        public Color Color { get; set; }

        [ProtoMember(3)]
        private byte[] FontColorSerialized
        {
            // Byte order is A, R, G, B; the setter reads the same order back, so both sides must
            // change together.
            get { return new byte[] { Color.A, Color.R, Color.G, Color.B }; }
            // protobuf-net appends the stored bytes to the getter's four, so the colour is in bytes 4 to 7.
            set { Color = new Color() { A = value[4], R = value[5], G = value[6], B = value[7] }; }
        }
    }
}
