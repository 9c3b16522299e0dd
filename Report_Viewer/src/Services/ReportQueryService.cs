/*
 * Serves report-viewer queries entirely from four collections handed to the constructor: project
 * report DTOs, document overview lists, topology images and blob lists. The fields keep references
 * to those collections rather than copies, and no method replaces them. Each served query either
 * picks one project by its Id and hands back a member of it, or reads one of the dictionaries.
 * Several results are the stored objects themselves. GetDetailLoadlistOfCalcProject also writes
 * into the held load-list items, so what callers see depends on what earlier calls changed. Every
 * query that needs data a report does not carry throws NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRITRO.Documents.Domain;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.Services
{
    /// <summary>
    /// Answers queries from lists and dictionaries passed in at construction. Most lookups use
    /// First or Single, so an unknown project id throws InvalidOperationException instead of
    /// returning null.
    /// </summary>
    public class ReportQueryService : ICalculationQueryService
    {
        /// <summary>
        /// The project list, searched linearly by Id on every project query; no index is built, so
        /// lookup cost grows with the number of projects.
        /// </summary>
        private readonly IList<CalcProjectReportDTO> _calcProjectDtos;
        /// <summary>
        /// Document overview lists keyed by either a project id or a workspace id; both overview
        /// queries read this one dictionary.
        /// </summary>
        private readonly IDictionary<string, IList<CalcProjectDocumentOverviewDTO>> _documentsDict;
        /// <summary>
        /// Keys are a topology's string form followed by "_FullSizeImage", the only shape
        /// GetFullSizeImageOfTopology asks for; the stored array is returned, not a copy.
        /// </summary>
        private readonly IDictionary<string, byte[]> _topologyImageDict;
        /// <summary>
        /// Blob lists read only by GetZthCurve, which ignores the keys and scans every list.
        /// </summary>
        private readonly Dictionary<string, List<BlobDTO>> _dictionary;

        /// <summary>
        /// Stores the four arguments without null checks; a null collection fails only later, when
        /// a query first touches it.
        /// </summary>
        public ReportQueryService(IList<CalcProjectReportDTO> calProjects, IDictionary<string, IList<CalcProjectDocumentOverviewDTO>> documentsDict, IDictionary<string, byte[]> topologyImageDict, Dictionary<string, List<BlobDTO>> filesDict)
        {
            _dictionary = filesDict;
            _topologyImageDict = topologyImageDict;
            _documentsDict = documentsDict;
            _calcProjectDtos = calProjects;
        }

        public CalculationPresetDTO GetCalculationPresetViaProjectId(string calcProjectId)
        {
            // Both lines search with the same predicate and so reach the same first match; an
            // unknown id throws here, before the second search.
            var globalVariables = _calcProjectDtos.First(x => x.Id == calcProjectId).GlobalVariableValues;
            var opRanges = _calcProjectDtos.First(x => x.Id == calcProjectId).OperatingRanges;
            // Global variables are wrapped in a new GlobalVariablesDTO, but OperatingRanges is the
            // project's own object, so the preset and the held project share it.
            return new CalculationPresetDTO
            {
                GlobalVariables = new GlobalVariablesDTO(globalVariables),
                OperatingRanges = opRanges
            };
        }

        /// <summary>
        /// Returns a new list of file names in mapping order, empty when no mapping names the
        /// channel; a file mapped twice for the same channel appears twice.
        /// </summary>
        public List<string> GetTtmsOfChannel(string projectId, string productId, int channelNumber)
        {
            // A mapping id names one product channel, e.g. "P1_1"; it must match whole, so channel
            // 1 does not pick up "P1_10". Single throws unless exactly one project has this id.
            return _calcProjectDtos.Single(x => x.Id == projectId).TtmFileMapping.Where(
                x => x.ProductIds.Any(y => y == productId + "_" + channelNumber)).ToList().Select(x => x.FileName).ToList();
        }

        /// <summary>
        /// Ids with no scenario data are dropped silently rather than throwing, so the result can
        /// hold fewer entries than were asked for.
        /// </summary>
        public Dictionary<string, ScenarioDTO> GetScenarios(List<string> scenarioIds, string projectId)
        {
            // Keys come from TtmData, so the dictionary cannot get duplicate keys; a scenario id
            // listed twice still gives one entry. Each kept value passes through MapSecondaries. A
            // null id list throws when the first entry is tested.
            return _calcProjectDtos.Single(x => x.Id == projectId).TtmData.Where(x => scenarioIds.Contains(x.Key)).ToDictionary(keyValuePair => keyValuePair.Key, keyValuePair => keyValuePair.Value.MapSecondaries());
        }

        /// <summary>
        /// The stored channel list itself is returned, so a caller that edits it changes the held
        /// project for later calls.
        /// </summary>
        public List<ItCurveChannelDTO> GetItCurveForScenario(string scenarioDTOId, string projectId)
        {
            // The indexer throws KeyNotFoundException when the scenario has no curve entry.
            return _calcProjectDtos.Single(x => x.Id == projectId).ScenarioItCurveChannels[scenarioDTOId];
        }

        /// <summary>
        /// The key string is built twice, once for the check and once for the read.
        /// </summary>
        public byte[] GetFullSizeImageOfTopology(Topology topology)
        {
            // Images are keyed by the topology's string form plus "_FullSizeImage". A missing
            // image gives null, not an exception.
            return _topologyImageDict.ContainsKey(topology + "_FullSizeImage") ? _topologyImageDict[topology + "_FullSizeImage"] : null;
        }

        public CalcProjectSettingsDTO GetCalcProjectSettings(string calcProjectId)
        {
            // A single search, and unlike GetCalculationPresetViaProjectId the raw
            // GlobalVariableValues are returned without a GlobalVariablesDTO wrapper.
            var calProject = _calcProjectDtos.First(x => x.Id == calcProjectId);
            return new CalcProjectSettingsDTO
            {
                OperatingRanges = calProject.OperatingRanges,
                GlobalVariableValues = calProject.GlobalVariableValues
            };
        }

        /// <summary>
        /// The workspace id is not used; every held project is returned.
        /// </summary>
        public IEnumerable<CalcProjectOverviewDTO> GetCalcProjects(string calcWorkspaceId)
        {
            // Builds a new list on each call, empty if no projects were given; the overview
            // objects in it are the ones held by the projects.
            return _calcProjectDtos.Select(x => x.CalcProjectOverview).ToList();
        }

        public IEnumerable<CalcProductDTO> GetCalcProducts(string calcProjectId)
        {
            // Returns the project's own Products collection, the same one
            // GetDetailLoadlistOfCalcProject walks.
            return _calcProjectDtos.First(x => x.Id == calcProjectId).Products;
        }

        /// <summary>
        /// On a hit the stored list itself is returned, so edits by the caller persist in the
        /// dictionary.
        /// </summary>
        public IEnumerable<CalcProjectDocumentOverviewDTO> GetCalcProjectDocumentsOverview(string calcProjectId)
        {
            // Project and workspace ids look up the same dictionary, and an unknown id gives a new
            // empty list, not null.
            if (_documentsDict.ContainsKey(calcProjectId))
                return _documentsDict[calcProjectId];
            // A fresh list on each miss, so items a caller adds to it are never stored.
            return new List<CalcProjectDocumentOverviewDTO>();
        }

        /// <summary>
        /// Same lookup as the project form, with an IList return type; an id stored for a project
        /// is found here as well.
        /// </summary>
        public IList<CalcProjectDocumentOverviewDTO> GetCalcWorkspaceDocumentsOverview(string calcWorkspaceId)
        {
            if (_documentsDict.ContainsKey(calcWorkspaceId))
                return _documentsDict[calcWorkspaceId];
            return new List<CalcProjectDocumentOverviewDTO>();
        }

        public List<LoadlistItemDetailDTO> GetDetailLoadlistOfCalcProject(string calcProjectId)
        {
            // First throws InvalidOperationException for an unknown project id before any item is
            // touched.
            var calcProject = _calcProjectDtos.First(x => x.Id == calcProjectId);
            // This is the project's own list, not a copy, which is why the loop below changes the
            // held items.
            var detailLl = calcProject.LoadlistItems;
            // Every product is checked against every item, so a later product overwrites an
            // earlier one's assignment for the same item. The items are changed in place on the
            // held project, so the assignment stays for later calls, and items no product claims
            // keep whatever value they already had.
            foreach (var product in calcProject.Products)
                foreach (var loadlistItemDetailDTO in detailLl)
                {
                    // Within one product only the first assignment for an item counts, so a second
                    // assignment of that item by the same product is ignored.
                    var correspondingProduct = product.AssignedLoadlistItems.FirstOrDefault(x => x.LoadListItem.Id == loadlistItemDetailDTO.Id);
                    if (correspondingProduct != null)
                    {
                        // For example, if product A assigns item 7 on channel 1 and product B
                        // assigns it on channel 3, item 7 ends with B and channel 3 once the loops
                        // finish.
                        loadlistItemDetailDTO.AssignedProduct = new ProductInfo(product.Id, product.Name);
                        loadlistItemDetailDTO.ChannelNumber = correspondingProduct.ChannelNumber;
                    }
                }
            // The cost is products times items times each product's assignments, since every pair
            // rescans the product's assignment list.
            return detailLl;
        }

        public List<CalcProductBomDTO> GetProductsForBom(string projectId)
        {
            // The stored BOM list is returned as is; a caller's edits reach the held project.
            return _calcProjectDtos.First(x => x.Id == projectId).ProductsBomDtos;
        }

        /// <summary>
        /// The productId is compared with each blob's Id using ordinary string equality, which is
        /// case sensitive.
        /// </summary>
        public BlobDTO GetZthCurve(string productId)
        {
            // Returns the first blob with this id across all file lists, so if an id occurs in
            // more than one list, dictionary enumeration order decides which blob is returned.
            // Returns null when none matches.
            foreach (var files in _dictionary)
            foreach (var file in files.Value)
                if (file.Id == productId)
                    return file;

            // Also reached when the dictionary is empty or every list in it is empty.
            return null;
        }

        /// <summary>
        /// The product is matched on CalcProduct, and only the first diagram for it is used; its
        /// stored Channels list is returned.
        /// </summary>
        public List<BlockDiagramChannelDTO> GetProductBlockDiagram(string productId, string projectId)
        {
            // First throws when the project, or a block diagram for the product, is missing.
            return _calcProjectDtos.First(x => x.Id == projectId).BlockDiagramsData.First(x => x.CalcProduct == productId).Channels;
        }

        public List<CalcParameterValueDTO> GetCalcProductParameterValues(string projectId, string calcProductId)
        {
            // Two First lookups, so an unknown project id or an unknown product id both throw
            // InvalidOperationException.
            return _calcProjectDtos.First(x => x.Id == projectId).Products.First(x => x.Id == calcProductId).ProductParameters;
        }

        public List<CalcParameterValueDTO> GetCalcChannelParameterValues(string projectId, string calcProductId, int channelNumber)
        {
            // Unlike a missing channel, an unknown project or product throws here instead of
            // giving an empty list.
            var product = _calcProjectDtos.First(x => x.Id == projectId).Products.First(x => x.Id == calcProductId);
            // An absent channel and a channel mapped to null both give an empty list, so callers
            // never get null.
            if (product.ChannelParameters.ContainsKey(channelNumber))
                return product.ChannelParameters[channelNumber] ?? (new List<CalcParameterValueDTO>());
            // A stored non-empty list is returned by reference, while the empty results are new
            // lists that nothing holds on to.
            return new List<CalcParameterValueDTO>();
        }

        // A report file holds no server data for these queries.
        public IEnumerable<CalculationPresetDTO> GetCalculationPresets() => throw new NotImplementedException();
        /// <summary>
        /// Every member from here to the end of the class throws NotImplementedException on any
        /// call, so code that uses this service must stay with the queries above.
        /// </summary>
        public IEnumerable<CalculationPresetOverviewDTO> GetCalculationPresetsOverview() => throw new NotImplementedException();
        public CalculationPresetDTO GetCalculationPreset(string calculationPresetId) => throw new NotImplementedException();
        public CalculationPresetDTO GetCalculationPresetCopy(string calculationPresetId) => throw new NotImplementedException();
        public LoadDefinitionMotorDTO GetMotorPresets(string calculationPresetId) => throw new NotImplementedException();
        public LoadDefinitionBulbDTO GetBulbPresets(string calculationPresetId) => throw new NotImplementedException();
        public LoadDefinitionLedDTO GetLedPresets(string calculationPresetId) => throw new NotImplementedException();
        public LoadDefinitionOhmicDTO GetOhmicPresets(string calculationPresetId) => throw new NotImplementedException();
        public LoadDefinitionRelaisDTO GetRelaisPresets(string calculationPresetId) => throw new NotImplementedException();
        public LoadDefinitionElectronicDTO GetElectronicPresets(string calculationPresetId) => throw new NotImplementedException();
        public LoadDefinitionSupplyDTO GetSupplyPresets(string calculationPresetId) => throw new NotImplementedException();
        public LoadDefinitionCommunicationDTO GetCommunicationPresets(string calculationPresetId) => throw new NotImplementedException();
        public IEnumerable<LoadDefinitionKeywordFunctionDTO> GetLoadDefinitionKeywordFunctions(LoadType loadType) => throw new NotImplementedException();
        public IEnumerable<LoadDefinitionKeywordDTO> GetAllLoadDefinitionKeywords() => throw new NotImplementedException();
        public IEnumerable<LoadDefinitionTemplateDTO> GetLoadDefinitionTemplates(LoadType loadType, string name, string visibility, string userId, string advancedVisibility) => throw new NotImplementedException();
        public LoadDefinitionTemplateDTO GetLoadDefinitionTemplate(string loadDefinitionTemplateId) => throw new NotImplementedException();
        public IList<GlobalVariableValueDTO> GetAnyGlobalVariableValues() => throw new NotImplementedException();
        public IList<ParameterDTO> GetAllParametersWithKey() => throw new NotImplementedException();
        public IList<UserDTO> GetSigningUsers() => throw new NotImplementedException();
        /// <summary>
        /// This overload throws just like the parameterless GetSigningUsers; neither overload has a
        /// fallback.
        /// </summary>
        public IList<SigningUserDetailsDTO> GetSigningUsers(string calcModeId) => throw new NotImplementedException();
        public IList<CalculationModeSigningUserDTO> GetCalculationModesToSignForUser(string userId, string name) => throw new NotImplementedException();
        public IList<CalculationModeManagerListDTO> GetCalculationModes() => throw new NotImplementedException();
        public IList<CalculationModeManagerListDTO> GetReleasedCalculationModes() => throw new NotImplementedException();
        public IList<CalculationModeListDTO> GetSigningAndReleasedCalculationModes(string userId, bool isAdmin) => throw new NotImplementedException();
        public IList<CalculationModeListDTO> GetDraftsSigningAndReleasedCalculationModes(string userId, bool isAdmin) => throw new NotImplementedException();
        public CalculationModeEditorDTO GetCalculationMode(string calculationModeId) => throw new NotImplementedException();
        public IList<ScriptDTO> GetScripts(string calculationModeId) => throw new NotImplementedException();
        public bool CanUserSignCalculationMode(string userId, string calcModeId) => throw new NotImplementedException();
        public CalculationModeScriptsDTO GetCalculationModeScripts(string calculationModeId) => throw new NotImplementedException();
        /// <summary>
        /// Takes a project id like the served queries, but there is no scripts data in the held
        /// projects, so it throws as well.
        /// </summary>
        public CalculationModeScriptsDTO GetCalculationModeScriptsViaProjectId(string calcProjectId) => throw new NotImplementedException();
        public bool CheckIfDraftHasSigning(string calculationModeId) => throw new NotImplementedException();
        public IList<TopologyTypeManagerListDTO> GetTopologies() => throw new NotImplementedException();
        public TopologyTypeDetailsDTO GetTopologyTypeDetails(string topologyId) => throw new NotImplementedException();
        public Dictionary<Topology, TopologyTypeDTO> GetTopologyTypes() => throw new NotImplementedException();
        public TopologyTemplateDTO GetTopologyTemplate(string templateId) => throw new NotImplementedException();
        public IEnumerable<TopologyTemplateDTO> GetTopologyTemplates(Topology loadType, string p1, string p2, string p3, string p4) => throw new NotImplementedException();
        public CalculationPresetOverviewDTO CalculationPresetOverviewDTO(string id) => throw new NotImplementedException();
        public CalcWorkspaceSettingsDTO GetCalcWorkspaceSettings(string calcWorkspaceId) => throw new NotImplementedException();
        public CalcWorkspaceSettingsDTO GetMergedCalcWorkspaceSettings(string calcWorkspaceId) => throw new NotImplementedException();
        /// <summary>
        /// The overviews are held, and GetCalcProjects returns them all, but this single-project
        /// lookup is not served.
        /// </summary>
        public CalcProjectOverviewDTO GetCalcProjectOverview(string projectId) => throw new NotImplementedException();
        public IEnumerable<CalcWorkspaceOverviewDTO> GetFilteredWorkspaces(string name, string oem, string customer, string platform, string module) => throw new NotImplementedException();
        /// <summary>
        /// Only this list-argument overload throws; a call passing one string id resolves to the
        /// served GetCalcProducts overload instead.
        /// </summary>
        public IEnumerable<CalcProductDTO> GetCalcProducts(IList<string> productsToReload) => throw new NotImplementedException();
        public CalcProductDTO GetCalcProduct(string calcProductId, ProductInfo oldProductInfo) => throw new NotImplementedException();
        public IList<GlobalVariableValueDTO> GetGlobalVariables(string calculationPresetId) => throw new NotImplementedException();
        public CalcWorkspaceOverviewDTO GetCalcWorkspaceOverview(string calcWorkspaceId) => throw new NotImplementedException();
        public CalcWorkspaceWizardDTO GetCalcWorkspace(string calcWorkspaceId) => throw new NotImplementedException();
        public CalcWorkspaceDTO GetCalcWorkspaceCreatorOwner(string calcWorkspaceId) => throw new NotImplementedException();
        public OperatingRangesDTO GetOperatingRangesOfWorkspace(string calcWorkspaceId) => throw new NotImplementedException();
        public OperatingRangesDTO GetOperatingRanges(string calculationEnvironmentId) => throw new NotImplementedException();
        public CalcProjectDocumentOverviewDTO GetCalcProjectDocumentOverview(string calcProjectDocumentId) => throw new NotImplementedException();
        public CalcProjectDocumentDTO GetCalcProjectDocument(string calcProjectDocumentId) => throw new NotImplementedException();
        public Tuple<LoadlistItemDetailDTO, LoadlistItemDetailDTO> GetLoadlistItemDiff(string loadlistItemId) => throw new NotImplementedException();
        public Document GetDocumentByDocName(string loadlistFilePath, string calcProjectId) => throw new NotImplementedException();
        public Blob GetBlobByDocumentId(string documentId) => throw new NotImplementedException();
        public LoadlistImportSpecDTO GetLoadlistImportSpec(string calcProjectId) => throw new NotImplementedException();
        public IEnumerable<LoadDefinitionKeywordFunctionDTO> GetAllLoadDefinitionKeywordFunctions() => throw new NotImplementedException();
        public IEnumerable<TopologyTypeKeywordDTO> GetAllTopologyTypeKeywords() => throw new NotImplementedException();
        public IList<SubProductDTO> GetCalcSubProductsOfCalcProject(string calcProjectId) => throw new NotImplementedException();
        /// <summary>
        /// Both GetCalcSubProductsOfCalcProject overloads throw, whatever channel or product is
        /// passed.
        /// </summary>
        public IList<SubProductDTO> GetCalcSubProductsOfCalcProject(string calcProjectId, int channelNumber, string productId) => throw new NotImplementedException();
        public string GetEnvironmentSettingsIdOfWorkspace(string workspaceId) => throw new NotImplementedException();
        public string GetEnvironmentSettingsIdOfProject(string calcProjectId) => throw new NotImplementedException();
        public DefaultEnvironmentSettingsDTO GetEnvironmentSettings(string environmentSettingsId) => throw new NotImplementedException();
        public bool IsLoadListItemInconsistent(string loadlistItemId) => throw new NotImplementedException();
        public IDictionary<string, IList<int>> GetChannelsOfLoadlistitem(string actualproductId, string loadlistItemId) => throw new NotImplementedException();
        public ProductZthCurveDTO HaveAllProductsAZthCurve(List<string> productInfoId) => throw new NotImplementedException();
        public IList<ZthPictureDTO> GetZthPicturesOfProducts(List<string> productIds) => throw new NotImplementedException();
        public List<CalcProductDTO> GetCalcProductsAssignedToAlias(string projectId, string loadlistItemAlias) => throw new NotImplementedException();
        public SimulationDataDTO GetSimulationData(string projectId, string key) => throw new NotImplementedException();
        public CalcProjectMasterDataDTO GetCalcProjectMasterDataDetails(string calcProjectId) => throw new NotImplementedException();
        public List<CalcProductDTO> GetProductWithAssignedLoadlistItem(string selectedCalcProject, string loadlistItemId) => throw new NotImplementedException();
        public ReleaseState GetProductReleaseState(ProductInfo productInfo) => throw new NotImplementedException();
        public bool HasUserProjectCheckedOut(string userId, string projectId) => throw new NotImplementedException();
        public UserDTO GetOwnerOfProject(string calcProjectId) => throw new NotImplementedException();
        public UserDTO GetOwnerOfWorkspace(string calcWorkspaceId) => throw new NotImplementedException();
        /// <summary>
        /// The held CalcProjectReportDTO objects are only read member by member through the queries
        /// above; none is handed back whole.
        /// </summary>
        public CalcProjectReportDTO GetCalcProjectForExport(string calcProjectId) => throw new NotImplementedException();
        /// <summary>
        /// Topology images arrive only through the constructor dictionary, which
        /// GetFullSizeImageOfTopology reads; nothing loads more images later.
        /// </summary>
        public IDictionary<string, byte[]> LoadTopologyImages(List<Topology> topologyTypes) => throw new NotImplementedException();
        public List<Blob> GetCalcWorkspaceDocuments(string calcWorkspaceId) => throw new NotImplementedException();
        public string GetWorkspaceIdOfProject(string calcProjectId) => throw new NotImplementedException();
        public List<Blob> GetCalcProjectDocuments(string calcProjectId) => throw new NotImplementedException();
        public Dictionary<string, List<ScenarioDTO>> GetScenariosOfProject(string calcProjectId) => throw new NotImplementedException();
        /// <summary>
        /// The last of the throwing members; product category images are not among the data given
        /// to the constructor.
        /// </summary>
        public byte[] GetProductCategoryImage(string selectedCalcProduct) => throw new NotImplementedException();
    }
}
