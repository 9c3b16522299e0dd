/*
 * Bundles everything one archive import produces: the workspace model, topology images keyed by
 * topology type, and per-project file blobs with matching overview entries keyed by subdirectory
 * name. It also carries the disclaimer path. Only DisclaimerPath can be reassigned after
 * construction.
 */
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Services
{
    public class ImportData
    {
        public ImportData(WorkspaceExportModel workspaceModel, Dictionary<string, byte[]> topologyImageDictionary,
            Dictionary<string, IList<CalcProjectDocumentOverviewDTO>> filesOverviewDict,
            Dictionary<string, List<BlobDTO>> filesDict, string disclaimerPath)
        {
            WorkspaceModel = workspaceModel;
            TopologyImageDictionary = topologyImageDictionary;
            FilesOverviewDict = filesOverviewDict;
            FilesDict = filesDict;
            DisclaimerPath = disclaimerPath;
        }

        public string DisclaimerPath { get; set; }
        /// <summary>
        /// Shares its keys with FilesOverviewDict, and each overview entry's Id matches the Id of a
        /// blob in the list under the same key.
        /// </summary>
        public Dictionary<string, List<BlobDTO>> FilesDict { get; }
        public Dictionary<string, IList<CalcProjectDocumentOverviewDTO>> FilesOverviewDict { get; }
        public Dictionary<string, byte[]> TopologyImageDictionary { get; }
        public WorkspaceExportModel WorkspaceModel { get; }
    }
}
