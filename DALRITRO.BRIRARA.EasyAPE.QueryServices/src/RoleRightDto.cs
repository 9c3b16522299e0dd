/*
 * Carries a role right as just its Id and name, both strings.
 */
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class RoleRightDto
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
