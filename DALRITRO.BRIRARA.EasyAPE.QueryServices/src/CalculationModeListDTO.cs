using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalculationModeListDTO
    {
        public string Id { get; set; }
        public ReleaseState ReleaseState { get; set; }
        public string Name { get; set; }
        public int Version { get; set; }
        /// <summary>
        /// Signing gives "Name (V3 Signing)" for version 3, Draft gives "Name (Draft)", any other
        /// state the bare name.
        /// </summary>
        public string NameVersion => ReleaseState == ReleaseState.Signing
            ? Name + " (V" + Version + " Signing)"
            : ReleaseState == ReleaseState.Draft
                ? Name + " (Draft)"
                : Name;
    }
}
