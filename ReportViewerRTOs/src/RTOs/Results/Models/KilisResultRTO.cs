/*
 * A result holding a content string and a button-enabled flag, both changed through small setter
 * methods.
 */
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [ProtoContract]
    public class KilisResultRTO : AbstractResultRTO
    {
        private KilisResultRTO()
        {
        }
        /// <summary>
        /// Named instances start with empty Content and the button disabled; the private
        /// constructor leaves Content null unless the serialized data supplies it.
        /// </summary>
        public KilisResultRTO(string name) : base(name)
        {
            Content = string.Empty;
        }
        [ProtoMember(1)]
        public string Content { get; set; }

        [ProtoMember(2)]
        public bool ButtonEnabled { get; set; }

        public void SetButtonEnabled()
        {
            ButtonEnabled = true;
        }

        public void SetButtonDisabled()
        {
            ButtonEnabled = false;
        }

        public void SetContent(string content)
        {
            Content = content;
        }
    }
}
