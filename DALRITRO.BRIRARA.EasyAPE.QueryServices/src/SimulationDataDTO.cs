/*
 * Bundles the available SCPs with the scenarios, and both lists start empty.
 */
using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class SimulationDataDTO
    {
        public IList<SCPDTO> AvailableScps { get; set; } = new List<SCPDTO>();

        public IList<ScenarioDTO> Scenarios { get; set; } = new List<ScenarioDTO>();
    }
}
