/*
 * Describes a parameter definition for display and filtering. It holds identifiers, type, text
 * fields such as name, unit and symbol, visibility and filter flags, and a list of selections.
 */
using ProtoBuf;
using ReportViewerRTOs.Enums;
using System;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class ParameterOverviewRTO
    {
        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public string Alias { get; set; }

        [ProtoMember(3)]
        public ParameterType ParameterType { get; set; }

        [ProtoMember(4)]
        public string Description { get; set; }

        [ProtoMember(5)]
        public string Name { get; set; }

        [ProtoMember(6)]
        public string Unit { get; set; }

        [ProtoMember(7)]
        public string Symbol { get; set; }

        [ProtoMember(8)]
        public string Key { get; set; }

        [ProtoMember(9)]
        public bool IsFilterable { get; set; }

        [ProtoMember(10)]
        public bool IsVisible { get; set; }

        [ProtoMember(11)]
        public bool IsActiveVersion { get; set; }

        /// <summary>
        /// This is a public field rather than a property. protobuf-net reads ProtoMember on fields
        /// too, so it is stored as field 12, and it starts as an empty list.
        /// </summary>
        [ProtoMember(12)]
        public List<string> Selections = new List<string>();
    }
}
