/*
 * A calculation result for a project that adds a list of project analysis charts and one workspace
 * analysis block to the base result.
 */
using ProtoBuf;
using ReportViewerRTOs.RTOs.Results.Models;
using System;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [Serializable]
    [ProtoContract]
    public class ProjectLevelResultRTO : CalculationResultRTO
    {
        /// <summary>
        /// Neither property has an initializer, so both are null until they are set or
        /// deserialized.
        /// </summary>
        [ProtoMember(1)]
        public List<ProjectAnalysisDataRTO> ProjectAnalysisDatas { get; set; }

        [ProtoMember(2)]
        public WorkspaceAnalysisDataRTO WorkspaceAnalysisData { get; set; }

        private ProjectLevelResultRTO()
        {
        }

        public ProjectLevelResultRTO(string projectResultId) : base(projectResultId)
        {
        }
    }
}
