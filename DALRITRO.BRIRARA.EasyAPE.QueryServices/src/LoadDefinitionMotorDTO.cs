/*
 * Describes a motor load with the type set to LoadType.Motor, adding tolerance, usage, PWM,
 * inrush, block and hold timing, inductance and protection settings to the base definition.
 * PauseDuration, BlockDuration, HoldDuration, InrushDuration and NominalDuration start at zero in
 * ms, Inductance in mH, Openload in mA and Overload and ShortCircuit in A. BlockFactor,
 * InrushFactor, Loops and the tolerances are plain doubles without unit that start at zero.
 * PwmState starts as the text in InitialPwmState.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class LoadDefinitionMotorDTO : LoadDefinitionDTO
    {
        public LoadDefinitionMotorDTO()
            : base(LoadType.Motor)
        {
        }

        public double LoadTolerance { get; set; }

        public double Usage
        {
            get; set;
        }

        public bool ReverseBlocked { get; set; }

        public PhysicalQuantity Pwm
        {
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

        public double BlockFactor { get; set; }

        public double InrushFactor { get; set; }

        public PhysicalQuantity PauseDuration 
        {
            get; set;
        } = new PhysicalQuantity(0, "ms");

        public PhysicalQuantity BlockDuration 
        {
            get; set;
        } = new PhysicalQuantity(0, "ms");

        public PhysicalQuantity HoldDuration 
        {
            get; set;
        } = new PhysicalQuantity(0, "ms");

        /// <summary>
        /// Stored as a double, not an integer, so a fractional count is accepted.
        /// </summary>
        public double Loops { get; set; }

        public PhysicalQuantity InrushDuration 
        {
            get; set;
        } = new PhysicalQuantity(0, "ms");

        public PhysicalQuantity NominalDuration 
        {
            get; set;
        } = new PhysicalQuantity(0, "ms");

        public double InductanceTolerance { get; set; }
        public PhysicalQuantity Inductance 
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
        /// <summary>
        /// Starting PwmState; the bulb, LED and ohmic load classes each declare the same text.
        /// </summary>
        public const string InitialPwmState = "Disable";
    }
}
