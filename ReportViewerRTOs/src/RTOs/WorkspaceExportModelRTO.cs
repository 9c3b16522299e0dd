/*
 * Bundles one workspace export: its name, operating ranges, global variable values, projects,
 * calculation results and topology type names, serialized as protobuf members 1 to 6.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
#pragma warning disable S3875 // "operator==" should not be overloaded on reference types
    public class WorkspaceExportModelRTO
#pragma warning restore S3875 // "operator==" should not be overloaded on reference types
    {
        [ProtoMember(1)]
        public string WorkspaceName { get; set; }
        [ProtoMember(2)]
        public OperatingRangesRTO OperatingRanges { get; set; }
        /// <summary>
        /// The three lists start empty, whereas OperatingRanges and TopologyTypes have no
        /// initializer and stay null until set.
        /// </summary>
        [ProtoMember(3)]
        public List<GlobalVariableValueRTO> GlobalVariableValues { get; set; } = new List<GlobalVariableValueRTO>();
        [ProtoMember(4)]
        public List<CalcProjectReportRTO> Projects { get; set; } = new List<CalcProjectReportRTO>();
        [ProtoMember(5)]
        public List<CalcProjectCalculationKeyValuePairRTO> CalculationResults { get; set; } = new List<CalcProjectCalculationKeyValuePairRTO>();
        [ProtoMember(6)]
        public List<string> TopologyTypes { get; set; }
    }

}
