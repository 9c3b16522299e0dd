/*
 * Serializable exception whose only constructor uses the supplied project name as the exception
 * message.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Exceptions {
    [Serializable]
    public class ProjectHasNoWorkspaceAnalysisDataException : Exception {
        public ProjectHasNoWorkspaceAnalysisDataException(string projectName)
            : base(projectName) { }
    }
}
