/*
 * Holds an ohmic load's settings on top of the base load fields: tolerance, inductance, PWM,
 * usage, protection, diagnosis and fault thresholds. The constructor sets LoadType to Ohmic, and
 * the base class maps this subtype under ProtoInclude tag 50.
 */
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using System;
using System.Xml.Serialization;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace ReportViewerRTOs.RTOs.LoadDefinitions
{
    [Serializable]
    [ProtoContract]
    public class LoadDefinitionOhmicRTO : LoadDefinitionRTO
    {
        /// <summary>
        /// Same starting PWM state text as the motor definition, used to initialise PwmState.
        /// </summary>
        public const string InitialPwmState = "Disable";

        /// <summary>
        /// The qualified name picks LoadType from ReportViewerRTOs.Enums, since another enum
        /// namespace is imported as well.
        /// </summary>
        public LoadDefinitionOhmicRTO() : base(ReportViewerRTOs.Enums.LoadType.Ohmic)
        {
        }

        /// <summary>
        /// These member numbers differ from the motor definition's for the same-named properties
        /// (Pwm is 4 here and 2 there), so one layout cannot be read as the other.
        /// </summary>
        [ProtoMember(1)]
        public double LoadTolerance
        {
            get; set;
        }

        [ProtoMember(2)]
        public PhysicalQuantityRTO Inductance { get; set; } = new PhysicalQuantityRTO(0, "H");

        [ProtoMember(3)]
        public double InductanceTolerance
        {
            get; set;
        }

        [ProtoMember(4)]
        public PhysicalQuantityRTO Pwm { get; set; } = new PhysicalQuantityRTO(0, "");

        [ProtoMember(5)]
        public PhysicalQuantityRTO PwmFrequency { get; set; } = new PhysicalQuantityRTO(0, "Hz");

        [ProtoMember(6)]
        public string PwmState { get; set; } = InitialPwmState;

        [ProtoMember(7)]
        public double Usage
        {
            get; set;
        }

        [ProtoMember(8)]
        public bool ReverseBlocked
        {
            get; set;
        }

        [ProtoMember(9)]
        public ProtectionEnum Protection
        {
            get; set;
        }

        [ProtoMember(10)]
        public DiagnosisEnum Diagnosis
        {
            get; set;
        }

        [ProtoMember(11)]
        public PhysicalQuantityRTO Openload { get; set; } = new PhysicalQuantityRTO(0, "mA");

        [ProtoMember(12)]
        public PhysicalQuantityRTO Overload { get; set; } = new PhysicalQuantityRTO(0, "A");

        [ProtoMember(13)]
        public PhysicalQuantityRTO ShortCircuit { get; set; } = new PhysicalQuantityRTO(0, "A");
    }
}
