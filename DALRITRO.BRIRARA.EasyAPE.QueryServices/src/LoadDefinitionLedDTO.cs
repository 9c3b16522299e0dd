/*
 * Describes an LED load with the type set to LoadType.Led: LED count, the ForwardVoltage25Celsius
 * value and its drift, load current, output voltage, color, PWM settings and protection limits.
 * All PhysicalQuantity values start at zero in fixed units, with Openload in mA and the other
 * currents in A. LedConfiguration and IsStandardLoad share one value, so writing either changes
 * both.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class LoadDefinitionLedDTO : LoadDefinitionDTO
    {
        public LoadDefinitionLedDTO()
            : base(LoadType.Led)
        {
        }

        public int NumberLEDs { get; set; }

        public double Usage { get; set; }

        public PhysicalQuantity ForwardVoltage25Celsius 
        {
            get; set;
        } = new PhysicalQuantity(0, "V");

        public PhysicalQuantity ForwardVoltageDrift 
        {
            get; set;
        } = new PhysicalQuantity(0, "V");
        
        public PhysicalQuantity LoadCurrent
        {
            get; set;
        } = new PhysicalQuantity(0, "A");

        public bool IsStandardLoad { get; set; }

        public PhysicalQuantity OutputVoltage
        {
            get; set;
        } = new PhysicalQuantity(0, "V");

        /// <summary>
        /// New LED loads start with the color text "Blue".
        /// </summary>
        public string Color
        {
            get; set;
        } = "Blue";

        public double LoadTolerance { get; set; }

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
            // Starts as InitialPwmState, "Disable", declared at the end of this class.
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
        /// <summary>
        /// Has no storage of its own: it reads and writes IsStandardLoad.
        /// </summary>
        public bool LedConfiguration { get { return IsStandardLoad; } set { IsStandardLoad = value; } }
        public const string InitialPwmState = "Disable";
    }
}
