using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    /// <summary>
    /// One right held by a user, by its system key.
    /// </summary>
    [Serializable]
    public class RightCacheDTO
    {
        public string SystemKey { get; set; }
    }
}
