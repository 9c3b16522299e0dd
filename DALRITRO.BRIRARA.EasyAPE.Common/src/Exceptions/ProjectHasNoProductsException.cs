/*
 * Serializable exception whose constructor takes a project name and passes it on as the message.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Exceptions {
    [Serializable]
    public class ProjectHasNoProductsException : Exception {
        public ProjectHasNoProductsException(string projectName)
            : base(projectName) { }
    }
}
