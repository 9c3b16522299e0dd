/*
 * Ties a keyword string, which has its own id, to a LoadType value.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices
{
    public class LoadDefinitionKeywordDTO
    {
        public string Id { get; set; }
        public string Keyword { get; set; }
        public LoadType LoadType { get; set; }
    }
}
