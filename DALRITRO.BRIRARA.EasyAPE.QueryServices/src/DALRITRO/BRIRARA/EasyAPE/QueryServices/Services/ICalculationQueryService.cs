/*
 * Declares a contract of query methods for calculation data: presets, load definitions and their
 * templates, calculation modes with their signing users, topologies, workspaces, projects,
 * products, documents, loadlists, Zth curves and scenarios. Many methods take a string id and
 * return one DTO or a collection of DTOs. Several come in pairs that reach the same result type
 * from a different key, such as a preset or its scripts by calculation project id. The interface
 * declares no state of its own, and callers depend only on these signatures.
 */
using System;
using System.Collections.Generic;
using DALRITRO.Documents.Domain;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;


namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.Services
{
    public interface ICalculationQueryService
    {
        #region Presets

        IEnumerable<CalculationPresetDTO> GetCalculationPresets();

        /// <summary>
        /// Returns overview DTOs for the presets rather than the full CalculationPresetDTOs that
        /// GetCalculationPresets yields.
        /// </summary>
        IEnumerable<CalculationPresetOverviewDTO> GetCalculationPresetsOverview();

        #endregion

        #region Preset

        CalculationPresetDTO GetCalculationPreset(string calculationPresetId);
        /// <summary>
        /// Returns the same DTO type as GetCalculationPreset, but keyed by a calculation project id
        /// instead of a preset id.
        /// </summary>
        CalculationPresetDTO GetCalculationPresetViaProjectId(string calcProjectId);

        /// <summary>
        /// Has the same parameter and return type as GetCalculationPreset, so only the method name
        /// tells the copy apart.
        /// </summary>
        CalculationPresetDTO GetCalculationPresetCopy(string calculationPresetId);

        #endregion

        #region LoadDefinition

        /// <summary>
        /// The eight Get...Presets methods that follow all take a preset id. Each returns the load
        /// definition DTO for one load kind: motor, bulb, LED, ohmic, relais, electronic, supply or
        /// communication.
        /// </summary>
        LoadDefinitionMotorDTO GetMotorPresets(string calculationPresetId);

        LoadDefinitionBulbDTO GetBulbPresets(string calculationPresetId);

        LoadDefinitionLedDTO GetLedPresets(string calculationPresetId);

        LoadDefinitionOhmicDTO GetOhmicPresets(string calculationPresetId);

        LoadDefinitionRelaisDTO GetRelaisPresets(string calculationPresetId);

        LoadDefinitionElectronicDTO GetElectronicPresets(string calculationPresetId);

        LoadDefinitionSupplyDTO GetSupplyPresets(string calculationPresetId);

        LoadDefinitionCommunicationDTO GetCommunicationPresets(string calculationPresetId);

        /// <summary>
        /// Narrows the keyword functions by LoadType, while GetAllLoadDefinitionKeywordFunctions in
        /// the import region takes no argument.
        /// </summary>
        IEnumerable<LoadDefinitionKeywordFunctionDTO> GetLoadDefinitionKeywordFunctions(LoadType loadType);

        IEnumerable<LoadDefinitionKeywordDTO> GetAllLoadDefinitionKeywords();

        #endregion

        #region LoadDefinitionTemplate

        /// <summary>
        /// Takes five filter arguments: a LoadType, plus name, visibility, userId and
        /// advancedVisibility as strings.
        /// </summary>
        IEnumerable<LoadDefinitionTemplateDTO> GetLoadDefinitionTemplates(LoadType loadType, string name,
            string visibility, string userId, string advancedVisibility);

        LoadDefinitionTemplateDTO GetLoadDefinitionTemplate(string loadDefinitionTemplateId);

        #endregion

        #region Calculation

        IList<GlobalVariableValueDTO> GetAnyGlobalVariableValues();

        IList<ParameterDTO> GetAllParametersWithKey();

        #endregion

        #region CalculationMode

        #region users

        /// <summary>
        /// This overload pair differs by argument. Called without one, it returns UserDTOs. Given a
        /// calculation mode id, it returns SigningUserDetailsDTOs for that mode.
        /// </summary>
        IList<UserDTO> GetSigningUsers();
        IList<SigningUserDetailsDTO> GetSigningUsers(string calcModeId);

        IList<CalculationModeSigningUserDTO> GetCalculationModesToSignForUser(string userId, string name);

        #endregion

        IList<CalculationModeManagerListDTO> GetCalculationModes();

        IList<CalculationModeManagerListDTO> GetReleasedCalculationModes();

        /// <summary>
        /// Both of these methods take the caller's userId and an isAdmin flag. The second differs
        /// by including drafts in its name.
        /// </summary>
        IList<CalculationModeListDTO> GetSigningAndReleasedCalculationModes(string userId, bool isAdmin);
        IList<CalculationModeListDTO> GetDraftsSigningAndReleasedCalculationModes(string userId, bool isAdmin);

        CalculationModeEditorDTO GetCalculationMode(string calculationModeId);

        IList<ScriptDTO> GetScripts(string calculationModeId);

        bool CanUserSignCalculationMode(string userId, string calcModeId);
        #endregion

        #region CalculationModeScripts

        /// <summary>
        /// Returns scripts keyed by calculation mode id. The overload below reaches the same DTO
        /// type from a calculation project id.
        /// </summary>
        CalculationModeScriptsDTO GetCalculationModeScripts(string calculationModeId);
        CalculationModeScriptsDTO GetCalculationModeScriptsViaProjectId(string calcProjectId);

        bool CheckIfDraftHasSigning(string calculationModeId);
        #endregion

        #region Topology

        IList<TopologyTypeManagerListDTO> GetTopologies();

        TopologyTypeDetailsDTO GetTopologyTypeDetails(string topologyId);
        /// <summary>
        /// Keyed by the Topology enum, so each topology value maps to at most one TopologyTypeDTO.
        /// </summary>
        Dictionary<Topology, TopologyTypeDTO> GetTopologyTypes();
        /// <summary>
        /// Returns raw image bytes for one topology. LoadTopologyImages returns such byte arrays
        /// for a list of topologies, keyed by string.
        /// </summary>
        byte[] GetFullSizeImageOfTopology(Topology topology);

        TopologyTemplateDTO GetTopologyTemplate(string templateId);

        /// <summary>
        /// Takes a Topology value followed by the four string arguments p1 to p4.
        /// </summary>
        IEnumerable<TopologyTemplateDTO> GetTopologyTemplates(Topology loadType, string p1, string p2,
            string p3,
            string p4);

        #endregion

        #region Workspace, CalcProject, CalcProduct

        /// <summary>
        /// Shares its name with its return type, which C# allows for a method. It is called with
        /// one id string.
        /// </summary>
        CalculationPresetOverviewDTO CalculationPresetOverviewDTO(string id);

        CalcWorkspaceSettingsDTO GetCalcWorkspaceSettings(string calcWorkspaceId);
        /// <summary>
        /// If a CalcWorkspace has parent CalcWorkspaces this method returns the settings which overrule the corresponding parent settings.
        /// </summary>
        CalcWorkspaceSettingsDTO GetMergedCalcWorkspaceSettings(string calcWorkspaceId);

        CalcProjectSettingsDTO GetCalcProjectSettings(string calcProjectId);

        IEnumerable<CalcProjectOverviewDTO> GetCalcProjects(string calcWorkspaceId);

        CalcProjectOverviewDTO GetCalcProjectOverview(string projectId);

        /// <summary>
        /// Takes five string filters: name, oem, customer, platform and module.
        /// </summary>
        IEnumerable<CalcWorkspaceOverviewDTO> GetFilteredWorkspaces(string name, string oem, string customer,
            string platform,
            string module);

        IEnumerable<CalcProductDTO> GetCalcProducts(string calcProjectId);

        /// <summary>
        /// This overload takes a list of product ids, so several products can be fetched in one
        /// call instead of by a single calcProjectId.
        /// </summary>
        IEnumerable<CalcProductDTO> GetCalcProducts(IList<string> productsToReload);

        /// <summary>
        /// Takes the ProductInfo the caller already holds, passed as oldProductInfo, along with the
        /// product id.
        /// </summary>
        CalcProductDTO GetCalcProduct(string calcProductId, ProductInfo oldProductInfo);

        IList<GlobalVariableValueDTO> GetGlobalVariables(string calculationPresetId);

        CalcWorkspaceOverviewDTO GetCalcWorkspaceOverview(string calcWorkspaceId);

        /// <summary>
        /// Gets a workspace via its ID.
        /// The method is used when a calcWorkspace with a calcWorkspace wizard is opened.
        /// </summary>
        /// <returns>CalcWorkspaceDTO with its calculationPreset and its parent calcWorkspace.</returns>
        CalcWorkspaceWizardDTO GetCalcWorkspace(string calcWorkspaceId);

        /// <summary>
        /// Get a workspace via its ID.
        /// The method is used when reloading the product information.
        /// </summary>
        CalcWorkspaceDTO GetCalcWorkspaceCreatorOwner(string calcWorkspaceId);

        /// <summary>
        /// OperatingRangesDTO can be reached two ways: by workspace id, or by calculation
        /// environment id.
        /// </summary>
        OperatingRangesDTO GetOperatingRangesOfWorkspace(string calcWorkspaceId);
        OperatingRangesDTO GetOperatingRanges(string calculationEnvironmentId);

        #endregion

        #region Document

        CalcProjectDocumentOverviewDTO GetCalcProjectDocumentOverview(string calcProjectDocumentId);
        IEnumerable<CalcProjectDocumentOverviewDTO> GetCalcProjectDocumentsOverview(string calcProjectId);
        CalcProjectDocumentDTO GetCalcProjectDocument(string calcProjectDocumentId);
        IList<CalcProjectDocumentOverviewDTO> GetCalcWorkspaceDocumentsOverview(string calcWorkspaceId);

        #endregion

        List<LoadlistItemDetailDTO> GetDetailLoadlistOfCalcProject(string calcProjectId);

        /// <summary>
        /// Returns a pair of detail DTOs, Item1 and Item2, for one loadlist item id. The signature
        /// does not say which element holds which state.
        /// </summary>
        Tuple<LoadlistItemDetailDTO, LoadlistItemDetailDTO> GetLoadlistItemDiff(string loadlistItemId);

        /// <summary>
        /// Returns the domain Document type, found by the loadlistFilePath string together with
        /// calcProjectId.
        /// </summary>
        Document GetDocumentByDocName(string loadlistFilePath, string calcProjectId);

        Blob GetBlobByDocumentId(string documentId);

        LoadlistImportSpecDTO GetLoadlistImportSpec(string calcProjectId);

        #region import

        IEnumerable<LoadDefinitionKeywordFunctionDTO> GetAllLoadDefinitionKeywordFunctions();

        IEnumerable<TopologyTypeKeywordDTO> GetAllTopologyTypeKeywords();

        #region checkUp

        IList<SubProductDTO> GetCalcSubProductsOfCalcProject(string calcProjectId);

        /// <summary>
        /// This overload narrows the project's sub-products by a channel number and a product id.
        /// </summary>
        IList<SubProductDTO> GetCalcSubProductsOfCalcProject(string calcProjectId, int channelNumber,
            string productId);

        List<CalcProductBomDTO> GetProductsForBom(string projectId);
        /// <summary>
        /// Returns only a settings id string. Passing it to GetEnvironmentSettings gives the DTO,
        /// so resolving settings for a workspace or project takes two calls.
        /// </summary>
        string GetEnvironmentSettingsIdOfWorkspace(string workspaceId);
        string GetEnvironmentSettingsIdOfProject(string calcProjectId);
        DefaultEnvironmentSettingsDTO GetEnvironmentSettings(string environmentSettingsId);

        #endregion

        bool IsLoadListItemInconsistent(string loadlistItemId);

        /// <summary>
        /// Maps string keys to lists of ints, fetched for an actual product id and a loadlist item
        /// id.
        /// </summary>
        IDictionary<string, IList<int>> GetChannelsOfLoadlistitem(string actualproductId, string loadlistItemId);

        #endregion

        BlobDTO GetZthCurve(string productId);

        /// <summary>
        /// Takes a list of product ids and returns one ProductZthCurveDTO for the whole list.
        /// GetZthPicturesOfProducts, by contrast, returns a list of results.
        /// </summary>
        ProductZthCurveDTO HaveAllProductsAZthCurve(List<string> productInfoId);
        IList<ZthPictureDTO> GetZthPicturesOfProducts(List<string> productIds);

        List<CalcProductDTO> GetCalcProductsAssignedToAlias(string projectId, string loadlistItemAlias);

        SimulationDataDTO GetSimulationData(string projectId, string key);

        CalcProjectMasterDataDTO GetCalcProjectMasterDataDetails(string calcProjectId);

        List<CalcProductDTO> GetProductWithAssignedLoadlistItem(string selectedCalcProject, string loadlistItemId);

        ReleaseState GetProductReleaseState(ProductInfo productInfo);

        bool HasUserProjectCheckedOut(string userId, string projectId);

        UserDTO GetOwnerOfProject(string calcProjectId);

        UserDTO GetOwnerOfWorkspace(string calcWorkspaceId);

        CalcProjectReportDTO GetCalcProjectForExport(string calcProjectId);

        IDictionary<string, byte[]> LoadTopologyImages(List<Topology> topologyTypes);

        List<Blob> GetCalcWorkspaceDocuments(string calcWorkspaceId);

        string GetWorkspaceIdOfProject(string calcProjectId);

        List<Blob> GetCalcProjectDocuments(string calcProjectId);

        /// <summary>
        /// Groups the project's scenarios into lists keyed by string.
        /// </summary>
        Dictionary<string, List<ScenarioDTO>> GetScenariosOfProject(string calcProjectId);

        byte[] GetProductCategoryImage(string selectedCalcProduct);

        List<string> GetTtmsOfChannel(string selectedCalcProject, string id, int selectedChannel);

        /// <summary>
        /// Given a list of scenario strings and a project id, returns one ScenarioDTO per string
        /// key.
        /// </summary>
        Dictionary<string, ScenarioDTO> GetScenarios(List<string> scenarios, string projectId);

        List<ItCurveChannelDTO> GetItCurveForScenario(string scenarioDTOId, string projectId);
    }
}
