/*
 * Pairs a role group's id with its name.
 */
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class RoleGroupDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
