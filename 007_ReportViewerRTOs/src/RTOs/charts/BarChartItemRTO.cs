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
            // Expects at least four bytes; a shorter array throws IndexOutOfRangeException.
            set { Color = new Color() { A = value[0], R = value[1], G = value[2], B = value[3] }; }
        }
    }
}
