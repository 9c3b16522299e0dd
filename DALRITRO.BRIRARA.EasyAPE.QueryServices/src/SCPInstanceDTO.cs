/*
 * Places an SCP type in a scenario with an instance value and a position.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class SCPInstanceDTO
    {
        public string Id { get; set; }

        public SCPDTO Type { get; set; }

        public int InstanceValue { get; set; }

        public int Position { get; set; }
    }
}
