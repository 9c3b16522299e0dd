/*
 * Template search visibility scopes, None 0 to Public 3; another enum reuses these values.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum TemplateSearchVisibilityType {
        None,
        All,
        Private,
        Public
    }
}
