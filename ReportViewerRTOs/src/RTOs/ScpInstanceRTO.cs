/*
 * Places one ScpRTO type in a scenario with an instance value and position; ScenarioRTO keeps
 * these in SCPs.
 */
using System;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class ScpInstanceRTO
    {
        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public ScpRTO Type { get; set; }

        [ProtoMember(3)]
        public int InstanceValue { get; set; }

        [ProtoMember(4)]
        public int Position { get; set; }
    }
}
