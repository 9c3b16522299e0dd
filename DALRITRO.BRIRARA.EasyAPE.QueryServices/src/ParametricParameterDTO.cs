/*
 * Pairs a physical quantity with its parametric status, as an internal type visible only inside
 * this assembly.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    internal class ParametricParameterDTO
    {
        public Common.Structs.PhysicalQuantity PhysicalQuantity { get; set; }

        public ParametricStatus Status { get; set; }
    }
}
