/*
 * Wraps a load definition with name, description, privacy flag and creator id; the constructor
 * fills "N/A" texts and makes templates private, while LoadDefinition stays null until set and may
 * hold any subclass.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class LoadDefinitionTemplateDTO
    {
        public LoadDefinitionTemplateDTO()
        {
            Description = "N/A";
            Name = "N/A";
            IsPrivate = true;
        }

        public string Id { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public bool IsPrivate { get; set; }
        public string CreatorUserId { get; set; }
        public LoadDefinitionDTO LoadDefinition { get; set; }
    }
}
