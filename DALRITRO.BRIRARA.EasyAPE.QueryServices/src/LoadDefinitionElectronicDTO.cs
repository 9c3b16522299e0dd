/*
 * Carries the settings of an electronic load as plain settable properties on top of the shared
 * load definition. Each physical quantity starts at zero with a fixed unit string, and PwmState
 * starts as InitialPwmState; nothing here checks or converts the values that are set.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    /// <summary>
    /// Electronic load; the constructor fixes LoadType to Electronic.
    /// </summary>
    [Serializable]
    public class LoadDefinitionElectronicDTO : LoadDefinitionDTO
    {
        /// <summary>
        /// Starting value for PwmState on a new instance.
        /// </summary>
        public const string InitialPwmState = "Disable";

        public LoadDefinitionElectronicDTO()
            : base(LoadType.Electronic)
        {
        }

        public double LoadTolerance { get; set; }

        public double Usage { get; set; }

        public bool ReverseBlocked { get; set; }

        /// <summary>
        /// Pwm starts with an empty unit string, unlike the other quantities here.
        /// </summary>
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

        public PhysicalQuantity EquivalentCapacitance
        {
            get; set;
        } = new PhysicalQuantity(0, "F");

        /// <summary>
        /// The default unit is mOhm, not Ohm, so a default-constructed value reads as 0 mOhm.
        /// </summary>
        public PhysicalQuantity Esr
        {
            get; set;
        } = new PhysicalQuantity(0, "mOhm");

        public double PowerExponent { get; set; }

        /// <summary>
        /// Openload defaults to mA while Overload and ShortCircuit default to A, so the three
        /// limits do not share a unit.
        /// </summary>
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
        /// Only a flag; nothing in this class acts on it.
        /// </summary>
        public bool ConstantPower { get; set; }
    }
}
