/*
 * Pairs a group's id with its name.
 */
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class GroupDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
