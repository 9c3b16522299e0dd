/*
 * Editable view of a calculation mode: identity, release state, description, privacy flag and its
 * scripts.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class CalculationModeEditorDTO
    {
        public CalculationModeEditorDTO()
        {
            // Scripts starts as an empty list, so it is null only if a caller sets it so.
            Scripts = new List<ScriptDTO>();
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public ReleaseState ReleaseState { get; set; }
        public string Description { get; set; }
        public bool IsPrivate { get; set; }
        public List<ScriptDTO> Scripts { get; set; }
    }
}
