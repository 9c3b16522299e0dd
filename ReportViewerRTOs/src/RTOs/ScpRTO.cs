using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// A short-circuit pattern type with its channels. Tag 1 is kept for the Id, as in the neighbouring RTOs.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class ScpRTO
    {
        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public IList<ScpChannelRTO> Channels { get; set; } = new List<ScpChannelRTO>();
    }
}
