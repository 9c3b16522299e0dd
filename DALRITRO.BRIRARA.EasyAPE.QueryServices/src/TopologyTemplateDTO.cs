/*
 * Wraps a topology as a reusable template with a description, a name, a privacy flag and a creator
 * Id.
 */
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [System.Serializable]
    public class TopologyTemplateDTO
    {
        /// <summary>
        /// A new template starts as private with "N/A" text. Object initializer values run after
        /// this constructor and replace those defaults.
        /// </summary>
        public TopologyTemplateDTO()
        {
            this.Description = "N/A";
            this.Name = "N/A";
            this.IsPrivate = true;
        }

        public string Id { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        public bool IsPrivate { get; set; }

        public string CreatorUserId { get; set; }

        public TopologyDTO Topology { get; set; }
    }
}
