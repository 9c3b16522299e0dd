using System.Linq;
using ReportViewerRTOs.RTOs;

namespace ReportViewerRTOs.Services
{
    /// <summary>
    /// Serializes and de serializes a given Workspace and its structure
    /// </summary>
    public interface IWorkspaceSerializationService
    {
        /// <summary>
        /// Serializes given WorkspaceModelRTO to path
        /// </summary>
        /// <param name="workspaceModel">the WorkspaceModelRTO to serialize</param>
        /// <param name="path">the path to serialize to</param>
        void Serialize(WorkspaceExportModelRTO workspaceModel, string path);

        /// <summary>
        /// De serializes a WorkspaceModelRTO from path
        /// </summary>
        /// <param name="path">the path to se decrialize from</param>
        /// <returns> the WorkspaceModelRTO that was serialized</returns>
        WorkspaceExportModelRTO Deserialize(string path);
    }
}
