/*
 * Pairs an Id and a keyword with a LoadType from the DALRITRO Common.Enums namespace, serialized
 * by protobuf-net under tags 1 to 3.
 */
using System;
using ProtoBuf;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace ReportViewerRTOs.RTOs.LoadDefinitions
{
    [Serializable]
    [ProtoContract]
    public class LoadDefinitionKeywordDTO
    {
        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public string Keyword { get; set; }

        [ProtoMember(3)]
        public LoadType LoadType { get; set; }
    }
}
