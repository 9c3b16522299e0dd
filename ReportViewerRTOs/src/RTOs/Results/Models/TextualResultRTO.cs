/*
 * A report result that carries styled text instead of a number: its content, font color, and bold,
 * underline and italic flags, serialized with protobuf-net.
 */
using System.Windows.Media;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [ProtoContract]
    public class TextualResultRTO : AbstractResultRTO
    {
        private TextualResultRTO()
        {
            //Need for serialization! Don't use!
        }
        public TextualResultRTO(string name)
            : base(name)
        {
            FontColor = Colors.Black;
        }

        [ProtoMember(1)]
        public  string Content { get; set; }
        /// <summary>
        /// FontColor has no ProtoMember of its own. It is written through FontColorSerialized as
        /// four bytes in A, R, G, B order.
        /// </summary>
        public  Color FontColor { get; set; }

        [ProtoMember(2)]
        private byte[] FontColorSerialized
        {
            get { return new byte[] { FontColor.A, FontColor.R, FontColor.G, FontColor.B }; }
            set { FontColor = new Color() { A = value[4], R = value[5], G = value[6], B = value[7] }; }
        }

        [ProtoMember(3)]
        public bool Bold { get; set; }
        [ProtoMember(4)]
        public bool Underline { get; set; }
        [ProtoMember(5)]
        public bool Italic { get; set; }
        /// <summary>
        /// Always false, so textual results offer no search parameters.
        /// </summary>
        public bool HasSearchParameter { get { return false; } }
    }
}
