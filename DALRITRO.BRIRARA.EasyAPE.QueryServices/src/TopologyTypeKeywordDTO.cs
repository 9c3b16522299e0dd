/*
 * Lists the keywords of one topology, and Keywords has no default, so it stays null until set.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class TopologyTypeKeywordDTO
    {
        public string Id { get; set; }

        public Topology Topology { get; set; }

        public List<string> Keywords { get; set; }
    }
}
