/*
 * Defines the three access rights and the three grouping scopes.
 */
namespace DALRITRO.Core.Rights.Data
{
    public enum AccessRightEnum
    {
        VIEW,
        MODIFY,
        EXECUTE
    }

    public enum GroupingEnum
    {
        System,
        Workspace,
        Project
    }
}
