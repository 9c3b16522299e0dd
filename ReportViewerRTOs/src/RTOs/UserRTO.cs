/*
 * Carries a user's Id, Name and Username as three protobuf string members, each null until set,
 * with no constructor logic or validation.
 */
using ProtoBuf;
using System;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
#pragma warning disable S3875 // "operator==" should not be overloaded on reference types
    public class UserRTO
#pragma warning restore S3875 // "operator==" should not be overloaded on reference types
    {
        [ProtoMember(1)]
        public string Id { get; set; }
        [ProtoMember(2)]
        public string Name { get; set; }
        [ProtoMember(3)]
        public string Username { get; set; }
    }
}
