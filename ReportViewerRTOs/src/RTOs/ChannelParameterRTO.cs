using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// Class containing any channel-related project parameters.
    /// <para>
    ///    <para>Extends: <see cref="AbstractParameterRTO"/>.</para>
    /// </para>
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class ChannelParameterRTO : AbstractParameterRTO
    {
        /// <summary>
        /// Gets or sets a list of supported topologies for this parameter.
        /// </summary>
        [ProtoMember(1)]
        public List<Enums.Topology> SupportedTopologies { get; set; }
    }
}
