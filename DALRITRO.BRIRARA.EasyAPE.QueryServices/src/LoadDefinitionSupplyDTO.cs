/*
 * Describes a supply load with the type set to LoadType.Supply: an output voltage in V and an
 * output current in A, each starting at zero, and a unitless tolerance for each.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class LoadDefinitionSupplyDTO : LoadDefinitionDTO
    {
        public LoadDefinitionSupplyDTO()
            : base(LoadType.Supply)
        {
        }

        public double OutputVoltageTolerance { get; set; }

        public PhysicalQuantity OutputVoltage
        {
            get; set;
        } = new PhysicalQuantity(0, "V");

        public double OutputCurrentTolerance { get; set; }

        public PhysicalQuantity OutputCurrent
        {
            get; set;
        } = new PhysicalQuantity(0, "A");
    }
}
