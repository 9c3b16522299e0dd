/*
 * Defines the text names of user rights as static readonly strings in three blocks. The first
 * covers rights on a project, the second rights on products, templates, master data and settings,
 * and the third rights within a workspace. Values use underscores between words and slashes
 * between actions that share one right, as in Create/Update_Loadlist. Some values do not match
 * their field names, so go by the string, not the identifier.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common;

public static class RightNames
{
    /// <summary>
    /// Project block: documents, loadlist, deletion, editing, master data, rights, simulation, bill
    /// of materials and viewing.
    /// </summary>
    public static readonly string AddRemoveProjectDocuments = "Add/Remove_Project_Documents";
    public static readonly string CreateUpdateLoadlist = "Create/Update_Loadlist";
    public static readonly string DeleteProject = "Delete_Project";
    public static readonly string EditProject = "Edit_Project";
    /// <summary>
    /// Its value, Edit_ProjectMasterData, differs from the workspace master data right further
    /// down, whose value is only Edit_MasterData.
    /// </summary>
    public static readonly string EditProjectMasterData= "Edit_ProjectMasterData";
    public static readonly string EditProjectRights = "Edit_ProjectRights";
    public static readonly string ExecuteTTMSimulation = "Execute_TTM_Simulation";
    public static readonly string ViewBom = "View_BOM";
    public static readonly string ViewProject = "View_Project";

    /// <summary>
    /// Product and administration block. Most subjects come as a View_ and an Edit_ pair, such as
    /// View_Customers and Edit_Customers, and template rights join several actions with slashes.
    /// </summary>
    public static readonly string ChangeProductFamilyofProduct = "Change_Product_Family_of_Product";
    public static readonly string ChangeVisibilityofLoadDefinitionTemplate = "Change_Visibility_of_Load_Definition_Template";
    public static readonly string ChangeVisibilityofTopologyTemplate = "Change_Visibility_of_Topology_Template";
    public static readonly string CreateWorkspace = "Create_Workspace";
    public static readonly string CreateCopyLoaddefinitionTemplates = "Create/Copy_Loaddefinition_Templates";
    public static readonly string CreateCopyProduct = "Create/Copy_Product";
    public static readonly string CreateCopyTopologyTemplates = "Create/Copy_Topology_Templates";
    public static readonly string CreateUpdateDeleteCalculationMode = "Create/Update/Delete_Calculation_Mode";
    public static readonly string DeleteProduct = "Delete_Product";
    public static readonly string EditCalculationPresets = "Edit_Calculation_Presets";
    public static readonly string EditCategories = "Edit_Categories";
    public static readonly string EditChannelTypes = "Edit_Channel_Types";
    public static readonly string EditCustomers = "Edit_Customers";
    public static readonly string EditFeatures = "Edit_Features";
    public static readonly string EditGlossaries = "Edit_Glossaries";
    public static readonly string EditLoadDefinitionKeyword = "Edit_Load_Definition_Keyword";
    public static readonly string EditManufacturers = "Edit_Manufacturers";
    public static readonly string EditOemPartners = "Edit_OEM_Partners";
    public static readonly string EditParameters = "Edit_Parameters";
    public static readonly string EditProduct = "Edit_Product";
    public static readonly string EditProductPackages = "Edit_Product_Packages";
    public static readonly string EditTopologyTypeManager = "Edit_Topology_Type_Manager";
    public static readonly string EditDeleteLoaddefinitionTemplates = "Edit/Delete_Loaddefinition_Templates";
    public static readonly string EditDeleteTopologyTemplates = "Edit/Delete_Topology_Templates";
    /// <summary>
    /// A single value that covers three actions on mass updates.
    /// </summary>
    public static readonly string EditDeleteViewMassUpdates = "Edit/Delete/View_Mass_Updates";
    public static readonly string ExportProduct = "Export_Product";
    public static readonly string ReleaseCalculationMode = "Release_Calculation_Mode";
    public static readonly string RenameKeys = "Rename_Keys";
    /// <summary>
    /// This is the only value in lower case, and it joins three product states with slashes.
    /// </summary>
    public static readonly string SeeDraftArchivedSigningProducts = "see_draft/archived/signing_products";
    public static readonly string ViewCalculationPresets = "View_Calculation_Presets";
    public static readonly string ViewCategories = "View_Categories";
    public static readonly string ViewChannelTypes = "View_Channel_Types";
    public static readonly string ViewCustomers = "View_Customers";
    public static readonly string ViewFeatures = "View_Features";
    public static readonly string ViewGlossaries = "View_Glossaries";
    public static readonly string ViewLoadDefinitionKeyword = "View_Load_Definition_Keyword";
    public static readonly string ViewManufacturers = "View_Manufacturers";
    public static readonly string ViewOemPartners = "View_OEM_Partners";
    public static readonly string ViewParameters = "View_Parameters";
    public static readonly string ViewProduct = "View_Product";
    public static readonly string ViewProductPackages = "View_Product_Packages";
    public static readonly string ViewTemplatesofotherusers = "View_Templates_of_other_users";
    public static readonly string ViewTopologyTemplatesofotherusers = "View_Topology_Templates_of_other_users";
    public static readonly string ViewTopologyTypeManager = "View_Topology_Type_Manager";
    public static readonly string ExecuteSynchronization = "Execute_Synchronization";

    /// <summary>
    /// Workspace block. Several values leave out the word Workspace: Defaults, Edit_MasterData and
    /// Rights do not name the area the way the fields do.
    /// </summary>
    public static readonly string AddRemoveWorkspaceDocuments = "Add/Remove_Workspace_Documents";
    public static readonly string CreateProject = "Create_Project";
    public static readonly string Defaults = "Defaults";
    public static readonly string DeleteWorkspace = "Delete_Workspace";
    public static readonly string EditWorkspaceMasterData = "Edit_MasterData";
    public static readonly string EditWorkspace = "Edit_Workspace";
    /// <summary>
    /// The field is WorkspaceRights, but the value is just Rights.
    /// </summary>
    public static readonly string WorkspaceRights = "Rights";
    public static readonly string ViewWorkspace = "View_Workspace";

}
