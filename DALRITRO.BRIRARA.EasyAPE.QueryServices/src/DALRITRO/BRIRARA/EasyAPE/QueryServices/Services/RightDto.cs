/*
 * A right identified by an id and carrying a name.
 */
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.Services
{
    public class RightDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
