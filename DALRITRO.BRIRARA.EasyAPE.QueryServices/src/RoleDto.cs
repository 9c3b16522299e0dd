/*
 * Carries a role as just its Id and name, both strings.
 */
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class RoleDto
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
