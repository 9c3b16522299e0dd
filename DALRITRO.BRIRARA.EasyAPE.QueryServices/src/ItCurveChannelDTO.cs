/*
 * Links an SCP channel to its It curve items. The constructor starts the curve as an empty list.
 */
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class ItCurveChannelDTO
    {
        public ItCurveChannelDTO()
        {
            this.ItCurve = new List<ScenarioItCurveItemDTO>();
        }

        public SCPChannelDTO Channel { get; set; }
        public List<ScenarioItCurveItemDTO> ItCurve { get; set; }
    }
}
