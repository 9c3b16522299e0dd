/*
 * Writes a WorkspaceExportModelRTO to a file as protobuf bytes and reads it back with the same
 * serializer. Serialize builds the whole message in memory before touching the file, so a
 * serialization failure leaves the file unchanged. A failed write is reported and then rethrown.
 */
using DALDAREL.Core.Base.Environment;
using DALDAREL.Core.Base.Utilities;
using ProtoBuf;
using ReportViewerRTOs.RTOs;
using System;
using System.IO;

namespace ReportViewerRTOs.Services
{
    public class WorkspaceSerializationService : IWorkspaceSerializationService
    {
        public void Serialize(WorkspaceExportModelRTO workspaceModel, string path)
        {
            var ms = new MemoryStream();
            Serializer.Serialize(ms, workspaceModel);
            var file = ms.ToArray();

            try
            {
                // Replaces any existing file at the path with the full byte array.
                File.WriteAllBytes(path, file);
            }
            catch (Exception ex)
            {
                ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.GeneralError, ex));
                throw;
            }
        }
        public WorkspaceExportModelRTO Deserialize(string path)
        {
            // Opens read-only; a missing or unreadable file throws to the caller and is not
            // reported like write failures.
            using (var userStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return Serializer.Deserialize<WorkspaceExportModelRTO>(userStream);
            }
        }
    }
}
