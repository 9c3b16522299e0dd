/*
 * Links a name and a load type to a list of keywords; Keywords stays null until set.
 */
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class LoadDefinitionKeywordFunctionDTO
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public LoadType LoadType { get; set; }
        public List<string> Keywords { get; set; }
    }
}
