/*
 * Holds identifier strings for button groups and buttons, listed by area: actions, parameters,
 * channels, features, signing users, datasheets, user groups, users, workflow and calculation.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common;

public static class RightExtensionKeys
{
    // productPageExtension
    public static string ActionsButtonGroup = "aa634c4e-3ded-43a2-8b33-bf6037e9314d";
    public static string SaveAndCloseButton = "11a43a7e-5589-43cb-a75f-db72d6cd785f";
    public static string SaveButton = "f024cb47-f8e0-4657-9d6e-5d7c0a01b546";
    public static string CloseButton = "103407fc-7e4b-4b65-b56e-cacae9d339ae";

    public static string ParametersButtonGroup = "24165C77-2BDE-42E8-A80A-C8BC72AC252C";
    public static string AddParametersButton = "3815196D-DBE2-4D6D-9F70-A4C80D6A01BF";
    public static string RemoveParametersButton = "09D4FAB4-4892-452F-BD28-6CB2CB58AE3B";

    public static string ChannelsButtonGroup = "008F863A-E714-4682-8763-DAF4518DAB60";
    public static string AddChannelsButton = "8A0E0659-DB6F-40A8-BFC1-0B2048A25551";
    public static string RemoveChannelsButton = "EE23F957-3CB1-4F32-A98A-2F833F8C45CF";

    /// <summary>
    /// These two have the same values as AddParametersButton and RemoveParametersButton. The
    /// Features entries below reuse those values too, and FeaturesButtonGroup equals
    /// ParametersButtonGroup. Anything keyed on one of these values applies to every name that
    /// shares it.
    /// </summary>
    public static string AddChannelParametersButton = "3815196D-DBE2-4D6D-9F70-A4C80D6A01BF";
    public static string RemoveChannelParametersButton = "09D4FAB4-4892-452F-BD28-6CB2CB58AE3B";

    public static string FeaturesButtonGroup = "24165C77-2BDE-42E8-A80A-C8BC72AC252C";
    public static string AddFeaturesButton = "3815196D-DBE2-4D6D-9F70-A4C80D6A01BF";
    public static string RemoveFeaturesButton = "09D4FAB4-4892-452F-BD28-6CB2CB58AE3B";

    public static string SigningUsersButtonGroup = "67B2BEAB-D026-4186-BC97-1EF6437AF256";
    public static string AddSigningUsersButton = "F40CABE4-4F31-46DB-AA64-A31841384422";
    public static string RemoveSigningUsersButton = "520807BA-61B0-420E-BB51-0B8B6128EBBE";

    public static string DatasheetButtonGroup = "6edd06a6-fba3-49ed-b235-fdb1961c278c";
    public static string ShowDatasheetButton = "51e08a56-179c-4376-80d2-000ac7f8eb31";
    public static string GoogleDatasheetButton = "fdc45ecd-e54e-4ba0-8c2b-e0609173326e";

    /// <summary>
    /// The user group, user and workflow entries reuse the three datasheet values. Each of their
    /// group fields equals DatasheetButtonGroup. AddUserGroupsButton, AddUsersButton and
    /// CreateVersionButton equal ShowDatasheetButton. The two remove buttons and SignUserButton
    /// equal GoogleDatasheetButton.
    /// </summary>
    public static string UserGroupsButtonGroup = "6edd06a6-fba3-49ed-b235-fdb1961c278c";
    public static string AddUserGroupsButton = "51e08a56-179c-4376-80d2-000ac7f8eb31";
    public static string RemoveUserGroupsButton = "fdc45ecd-e54e-4ba0-8c2b-e0609173326e";

    public static string UsersButtonGroup = "6edd06a6-fba3-49ed-b235-fdb1961c278c";
    public static string AddUsersButton = "51e08a56-179c-4376-80d2-000ac7f8eb31";
    public static string RemoveUsersButton = "fdc45ecd-e54e-4ba0-8c2b-e0609173326e";


    public static string WorkflowButtonGroup = "6edd06a6-fba3-49ed-b235-fdb1961c278c";
    public static string PublishProductButton = "4A9443BB-5214-494C-89DE-1D7B73CC3C77";
    public static string CreateVersionButton = "51e08a56-179c-4376-80d2-000ac7f8eb31";
    public static string SignUserButton = "fdc45ecd-e54e-4ba0-8c2b-e0609173326e";


    public static string CalculationButtonGroup = "b7e0e91e-85cd-4e83-956f-8baa2ba874dd";
    /// <summary>
    /// Has the same value as PublishProductButton.
    /// </summary>
    public static string CalculateProductButton = "4A9443BB-5214-494C-89DE-1D7B73CC3C77";
}
