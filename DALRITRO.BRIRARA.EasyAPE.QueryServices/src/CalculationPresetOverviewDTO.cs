/*
 * Pairs a preset's id with its name for listing.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalculationPresetOverviewDTO
    {
        public String Id { get; set; }
        public String Name { get; set; }
    }
}
