/*
 * Holds one calculation mode entry for a list, with its release state, version number, master flag
 * and nested versions, and joins name and version for display.
 */
using System;
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class CalculationModeManagerListDTO
    {
        public CalculationModeManagerListDTO()
        {
            // Starts Versions empty, so callers can add versions without a null check.
            this.Versions = new List<CalculationModeManagerListDTO>();
        }

        public string Id { get; set; }

        public ReleaseState ReleaseState { get; set; }

        public string Name { get; set; }

        public int Version { get; set; }

        public bool IsMaster { get; set; }

        public List<CalculationModeManagerListDTO> Versions { get; set; }

        /// <summary>
        /// For example, Name "Base" with Version 3 gives "Base 3".
        /// </summary>
        public string NameVersion => Name + " " + Version.ToString();
    }
}
