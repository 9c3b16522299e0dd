/*
 * Turns an exported archive into an ImportData bundle. It extracts the archive into a per-process
 * folder and checks the version file against the supported version. It then deserializes the
 * workspace and attaches category images to channels from files found on disk. Finally it loads
 * topology images and per-project documents. The steps must run in this order, because every later
 * read depends on the extracted folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DALDAREL.Gui.WPF.Dialogs;
using Report_Viewer.Calculation.ExtensionMethods;
using ReportViewerRTOs.Services;
using DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALDAREL.Core.Base.Utilities;
using ReportViewerRTOs.RTOs;

namespace Report_Viewer.Calculation.Services
{
    public class ImportService
    {
        /// <summary>
        /// Used only to report an extraction failure to the user.
        /// </summary>
        private readonly IDialogUtility _dialogUtility;
        private readonly IWorkspaceSerializationService _workspaceSerializationService;
        private readonly IFileService _fileService;

        public ImportService(IDialogUtility dialogUtility, IWorkspaceSerializationService workspaceSerializationService,
            IFileService fileService)
        {
            _dialogUtility = dialogUtility;
            _workspaceSerializationService = workspaceSerializationService;
            _fileService = fileService;
        }

        public ImportData ImportDataFromFile(string filename)
        {
            var processId = PathExtension.ProcessId;
            // Only this process's folder is wiped and recreated, so files from an earlier import
            // never leak into this one and other running viewers keep theirs.
            var importFolder = Path.Combine(PathExtension.PathToAppData, "extract");
            var folderName = Path.Combine(importFolder, processId);
            if (Directory.Exists(folderName))
            {
                Directory.Delete(folderName, true);
            }
            Directory.CreateDirectory(folderName);
            try
            {
                // If extraction fails, the user sees a dialog and the method returns null, so
                // callers must handle a null result.
                ZipService.ExtractFiles(filename, importFolder, processId);
            }
            catch (Exception)
            {
                _dialogUtility.Show("File could not be loaded!", "Error");
                return null;
            }

            // Only the path is built; nothing here checks that the disclaimer file exists.
            var disclaimerPath = Path.Combine(folderName, PathExtension.DisclaimerFile);

            // DtdProcessing.Prohibit makes the reader reject a version file that contains a DTD.
            using (var reader = new XmlTextReader(Path.Combine(folderName, PathExtension.VersionFile)) { DtdProcessing = DtdProcessing.Prohibit })
            {
                var xmlSerializer = new XmlSerializer(typeof(string));
                var version = (string)xmlSerializer.Deserialize(reader);
                // A version mismatch throws instead of showing a dialog, so the caller sees an
                // exception rather than null.
                if (version != PathExtension.SupportedVersion)
                {
                    throw new Exception("supported version is " + PathExtension.SupportedVersion + " but file version is " + version);
                }
            }

            var workspaceFile = Path.Combine(folderName, PathExtension.FileNameOfProto);
            var workspaceModel = _workspaceSerializationService.Deserialize(workspaceFile).MapRtoToDto<WorkspaceExportModelRTO, WorkspaceExportModel>();

            var categoryImageFolder = Path.Combine(folderName, PathExtension.CategoryImage);
            foreach (var project in workspaceModel.Projects)
            {
                foreach (var blockDiagram in project.BlockDiagramsData)
                {
                    foreach (var channel in blockDiagram.Channels)
                    {
                        // The name follows the pattern CalcProduct, underscore, channel number,
                        // ".jpg"; for example, channel 2 looks for a name ending in "_2.jpg". A
                        // channel with no matching file keeps its current image.
                        var file = Path.Combine(categoryImageFolder, blockDiagram.CalcProduct + "_" + channel.ChannelNumber + ".jpg");
                        if (File.Exists(file))
                        {
                            channel.ProductCategoryImage = _fileService.FileToByteArray(file);
                        }
                    }
                }
            }
            var topologyPictureDictionary = new Dictionary<string, byte[]>();
            var topologyFile = Path.Combine(folderName, PathExtension.TopologyImages);
            foreach (var topologyType in workspaceModel.TopologyTypes)
            {
                var path = Path.Combine(topologyFile, topologyType + ".jpg");
                byte[] file = null;
                if (File.Exists(path))
                {
                    file = _fileService.FileToByteArray(path);
                }
                // Every topology type gets an entry, with null when no image exists, and a
                // repeated type makes Add throw.
                topologyPictureDictionary.Add(topologyType, file);
            }

            var fileDir = Path.Combine(folderName, PathExtension.FileDirectory);
            var filesOverviewDict = new Dictionary<string, IList<CalcProjectDocumentOverviewDTO>>();
            var filesDict = new Dictionary<string, List<BlobDTO>>();
            // Without a file directory, both dictionaries stay empty instead of null.
            if (Directory.Exists(fileDir))
            {
                // Only the top-level subdirectories are read, and each one is treated as one
                // project; files placed directly in the file directory are ignored.
                foreach (var subdirectory in Directory.EnumerateDirectories(fileDir))
                {
                    var blobDtoList = new List<BlobDTO>();
                    var documentOverviewList = new List<CalcProjectDocumentOverviewDTO>();
                    foreach (var file in Directory.EnumerateFiles(subdirectory, "*.*"))
                    {
                        // A fresh GUID is created on each import and used to link each overview
                        // entry to its blob.
                        var fileBlob = new BlobDTO { Content = _fileService.FileToByteArray(file), Name = Path.GetFileName(file) , Id = SystemGuid.NewGuid().ToString()};
                        blobDtoList.Add(fileBlob);
                        documentOverviewList.Add(new CalcProjectDocumentOverviewDTO() { Id = fileBlob.Id, Name = fileBlob.Name });
                    }
                    // The subdirectory's own name becomes the key in both dictionaries.
                    var pathProjectName = Path.GetFileName(subdirectory);
                    filesDict.Add(pathProjectName, blobDtoList);
                    filesOverviewDict.Add(pathProjectName, documentOverviewList);
                }
            }

            return new ImportData(workspaceModel, topologyPictureDictionary, filesOverviewDict, filesDict, disclaimerPath);
        }
    }
}
