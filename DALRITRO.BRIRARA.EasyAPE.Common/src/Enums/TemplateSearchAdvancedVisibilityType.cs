/*
 * Reuses TemplateSearchVisibilityType values, so casts between the two enums line up; Public has
 * no match here.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum TemplateSearchAdvancedVisibilityType {
        None = TemplateSearchVisibilityType.None,
        FromAllUsers = TemplateSearchVisibilityType.All,
        Personal = TemplateSearchVisibilityType.Private
    }
}
