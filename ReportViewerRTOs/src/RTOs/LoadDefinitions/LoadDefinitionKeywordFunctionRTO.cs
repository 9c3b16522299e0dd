/*
 * Groups keywords under a named function with a ReportViewerRTOs LoadType for protobuf-net.
 * Keywords starts as an empty list, so it is non-null unless reassigned.
 */
using ReportViewerRTOs.Enums;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.LoadDefinitions
{
    [Serializable]
    [ProtoContract]
    public class LoadDefinitionKeywordFunctionRTO
    {
        [ProtoMember(1)]
        public string Id { get; set; }
        [ProtoMember(2)]
        public string Name { get; set; }
        [ProtoMember(3)]
        public LoadType LoadType { get; set; }
        [ProtoMember(4)]
        public List<string> Keywords { get; set; } = new List<string>();
    }
}
