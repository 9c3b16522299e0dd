/*
 * Describes a bulb load: the base constructor is given LoadType.Bulb, and the class adds
 * tolerance, usage, inrush, PWM and protection settings. Every PhysicalQuantity starts at zero
 * with a fixed unit, such as ms for inrush timings, mA for Openload and A for Overload and
 * ShortCircuit, so a caller replacing a value must supply a matching unit. PwmState is free text
 * that starts as the InitialPwmState constant.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class LoadDefinitionBulbDTO : LoadDefinitionDTO
    {
        public LoadDefinitionBulbDTO()
            : base(LoadType.Bulb)
        {
        }

        public double LoadTolerance { get; set; }

        public double Usage 
        {
            get; set; 
        }

        public bool ReverseBlocked { get; set; }

        public double InrushFactor { get; set; }

        public const string InitialPwmState = "Disable";

        public PhysicalQuantity Pwm
        {
            // The empty unit string leaves the PWM value as a bare number.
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

        public PhysicalQuantity InrushDuration
        {
            get; set;
        } = new PhysicalQuantity(0, "ms");

        public PhysicalQuantity InrushTau 
        {
            get; set;
        } = new PhysicalQuantity(0, "ms");

        public PhysicalQuantity Exponent
        {
            get; set;
        } = new PhysicalQuantity(0, "");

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
