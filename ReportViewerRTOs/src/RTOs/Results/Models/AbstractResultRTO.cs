/*
 * Base for result objects, carrying a name and a ResultStatus that the subclasses extend.
 * ProtoInclude tags 50 to 54 let protobuf-net restore the concrete result type from a base
 * reference, and these tags stay clear of the base's member numbers 1 and 2.
 */
using ProtoBuf;
using ReportViewerRTOs.Enums;
using System.Xml.Serialization;

namespace ReportViewerRTOs.RTOs.Results.Models
{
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
        /// <summary>
        /// Subclasses' parameterless constructors reach this one, which leaves Name null until it
        /// is set or deserialized.
        /// </summary>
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
        /// False here; a result that carries a search parameter overrides it.
        /// </summary>
        public virtual bool HasSearchParameter => false;

        [ProtoMember(2)]
        public ResultStatus ResultStatus { get; set; }
    }
}
