using ProtoBuf;
using ReportViewerRTOs.Enums;
using System.Xml.Serialization;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    /// <summary>
    /// Root of all result kinds; protobuf-net include tags 50 to 54 must stay fixed once data
    /// exists.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(50, typeof(TtmResultRTO))]
    [ProtoInclude(51, typeof(BlockDiagramResultRTO))]
    [ProtoInclude(52, typeof(TextualResultRTO))]
    [ProtoInclude(53, typeof(ResultRTO))]
    [ProtoInclude(54, typeof(KilisResultRTO))]
    [XmlInclude(typeof(TtmResultRTO))]
    [XmlInclude(typeof(BlockDiagramResultRTO))]
    [XmlInclude(typeof(TextualResultRTO))]
    [XmlInclude(typeof(ResultRTO))]
    public abstract class AbstractResultRTO
    {
        protected AbstractResultRTO()
        {
        }

        protected AbstractResultRTO(string name)
        {
            Name = name;
        }

        [ProtoMember(1)]
        public string Name { get; set; }

        /// <summary>
        /// Get-only auto-property without a setter, so it is always false here; subclasses hide it
        /// with new, so the value seen depends on the static type.
        /// </summary>
        public bool HasSearchParameter { get; }

        [ProtoMember(2)]
        public ResultStatus ResultStatus { get; set; }
    }
}
