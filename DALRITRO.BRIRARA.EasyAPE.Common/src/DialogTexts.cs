/*
 * Holds the fixed message texts that dialogs and notifications show. Some are yes-or-no questions;
 * the rest are plain statements or error texts.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common;

/// <summary>
/// The fields are static readonly rather than const, so other assemblies read the text at run time
/// and get a changed message without being rebuilt.
/// </summary>
public static class DialogTexts
{
    /// <summary>
    /// Ends with the question Continue?, so it fits a dialog that offers yes and no answers.
    /// </summary>
    public static readonly string KeyHasChangedText = "Renaming the key could cause some scripts to stop working. Continue?";
    public static readonly string KeyNotUniqueText = "Parameter key already exists";
    public static readonly string ProductHasNoZTHCurve = "The Product has not got a ZTH Curve!";
    /// <summary>
    /// Warns that the workspace is removed together with all its projects and cannot be restored,
    /// then asks for confirmation.
    /// </summary>
    public static readonly string DeleteWorkspaceText = "Workspace and all associated projects will be deleted. This cannot be undone. Are you sure?";
    public static readonly string DeleteGlobalVariableText = "Global variable will be deleted. This cannot be undone. Are you sure?";
    public static readonly string SaveTopologyTypeText = "Content has changed. Do you want to save changes?";
    public static readonly string NoProjectAnalysisProvidedText = "The calculation mode provides no summary";
    public static readonly string MissingRight = "Missing Right";
    public static readonly string NoRightToViewProduct = "Missing 'view products' right.";
    public static readonly string NoRightToViewProject = "Missing 'view project' right.";
    public static readonly string OperationSucceeded = "Operation succeeded";
    public static readonly string LoadlistTemplateCreationCompleted = "Loadlist template successfully saved.";

    public static readonly string InvalidMapping = "Invalid mapping";

    public static readonly string ChannelDoesNotSupportsTopology = "Topology is not supported on this channel";
    public static readonly string ChannelDoesNotSupportsLoadType = "LoadType is not supported on this channel";
    public static readonly string SystemTopologyDoesNotSupportTopology = "System Topology does not support Topology";
    public static readonly string LoadlistItemIsDeleted = "LoadlistItem is deleted.";
    public static readonly string LoadlistItemHasInconsistentWiring = "LoadlistItem has an inconsistent wiring.";
}
