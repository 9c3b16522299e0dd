/*
 * Describes an ohmic load with the type set to LoadType.Ohmic: load and inductance tolerances,
 * usage, ReverseBlocked, an inductance in mH, PWM settings and protection limits. The
 * PhysicalQuantity defaults are zero with fixed units, Openload in mA and Overload and
 * ShortCircuit in A, and PwmState starts as InitialPwmState. Protection and Diagnosis start at
 * their enums' zero values.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class LoadDefinitionOhmicDTO : LoadDefinitionDTO
    {
        public LoadDefinitionOhmicDTO()
            : base(LoadType.Ohmic)
        {
        }

        public double LoadTolerance { get; set; }
        public double InductanceTolerance {get; set; }

        public double Usage
        {
            get; set;
        }

        public bool ReverseBlocked { get; set; }

        public PhysicalQuantity Inductance
        {
            get; set;
        } = new PhysicalQuantity(0, "mH");

        public PhysicalQuantity Pwm
        {
            // No unit: the PWM value is a bare number.
            get; set;
        } = new PhysicalQuantity(0, "");

        public PhysicalQuantity PwmFrequency
        {
            get; set;
        } = new PhysicalQuantity(0, "Hz");

        public string PwmState 
        {
            get; set;
        } = InitialPwmState;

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
        public const string InitialPwmState = "Disable";
    }
}
