/*
 * A row for listing topology types, with a category name and an order index.
 */
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class TopologyTypeManagerListDTO
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string TopologyCategory { get; set; }

        public int OrderIndex { get; set; }
    }
}
