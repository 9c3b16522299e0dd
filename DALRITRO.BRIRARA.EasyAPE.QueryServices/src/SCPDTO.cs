using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    /// <summary>
    /// A short-circuit pattern type with its channels (mapped from ScpRTO).
    /// </summary>
    [Serializable]
    public class SCPDTO
    {
        public string Name { get; set; }

        public IList<SCPChannelDTO> Channels { get; set; } = new List<SCPChannelDTO>();
    }
}
