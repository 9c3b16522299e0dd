/*
 * Describes a relay load with the type set to LoadType.Relais, holding tolerances, usage,
 * ReverseBlocked, two inductances and protection limits; unlike the bulb, LED, motor and ohmic
 * types it has no PWM settings.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class LoadDefinitionRelaisDTO : LoadDefinitionDTO
    {
        public LoadDefinitionRelaisDTO()
            : base(LoadType.Relais)
        {
        }

        public double LoadTolerance { get; set; }
        public double InductanceTolerance { get; set; }

        public double Usage
        {
            get; set;
        }

        public bool ReverseBlocked { get; set; }

        public PhysicalQuantity Inductance
        {
            get; set;
        } = new PhysicalQuantity(0, "mH");

        /// <summary>
        /// A second inductance kept apart from Inductance; both start at zero in mH and nothing
        /// here links their values.
        /// </summary>
        public PhysicalQuantity EffInductance
        {
            get; set;
        } = new PhysicalQuantity(0, "mH");

        public PhysicalQuantity Openload 
        {
            get; set;
        } = new PhysicalQuantity(0, "mA");

        public PhysicalQuantity Overload 
        {
            get; set;
        } = new PhysicalQuantity(0, "A");

        public PhysicalQuantity ShortCircuit 
        {
            get; set;
        } = new PhysicalQuantity(0, "A");

        public ProtectionEnum Protection { get; set; }

        public DiagnosisEnum Diagnosis { get; set; }
    }
}
