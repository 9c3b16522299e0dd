/*
 * Carries a motor load's settings on top of the shared load fields from LoadDefinitionRTO: PWM,
 * timing phases, inductance, protection, diagnosis and fault thresholds. The constructor fixes
 * LoadType to Motor, and the base class's ProtoInclude tag 55 lets protobuf-net rebuild this
 * subtype from a base reference. Every PhysicalQuantityRTO property starts as a zero value with a
 * fixed unit, so none of them is null after construction.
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
    public class LoadDefinitionMotorRTO : LoadDefinitionRTO
    {
        /// <summary>
        /// Starting value of PwmState, so a new motor definition reads "Disable" until a caller or
        /// the serialized data sets another state.
        /// </summary>
        public const string InitialPwmState = "Disable";

        /// <summary>
        /// The qualified name selects LoadType from ReportViewerRTOs.Enums, because a second enum
        /// namespace is also imported here; the value reaches the base through its protected
        /// constructor.
        /// </summary>
        public LoadDefinitionMotorRTO() : base(ReportViewerRTOs.Enums.LoadType.Motor)
        {
        }

        /// <summary>
        /// Member numbers 1 to 21 belong to this subclass alone and are kept apart from the base
        /// class's numbers; renumbering one would make previously written data land in the wrong
        /// property.
        /// </summary>
        [ProtoMember(1)]
        public double LoadTolerance
        {
            get; set;
        }

        [ProtoMember(2)]
        public PhysicalQuantityRTO Pwm
        {
            // Pwm starts at zero with an empty unit, while PwmFrequency below starts at 0 Hz.
            get; set;
        } = new PhysicalQuantityRTO(0, "");

        [ProtoMember(3)]
        public PhysicalQuantityRTO PwmFrequency
        {
            get; set;
        } = new PhysicalQuantityRTO(0, "Hz");

        [ProtoMember(4)]
        public string PwmState { get; set; } = InitialPwmState;

        [ProtoMember(5)]
        public double Usage
        {
            get; set;
        }

        [ProtoMember(6)]
        public bool ReverseBlocked
        {
            get; set;
        }

        /// <summary>
        /// All duration quantities default to 0 ms; the factors and Loops are bare doubles with no
        /// unit attached.
        /// </summary>
        [ProtoMember(7)]
        public PhysicalQuantityRTO PauseDuration { get; set; } = new PhysicalQuantityRTO(0, "ms");

        [ProtoMember(8)]
        public PhysicalQuantityRTO BlockDuration { get; set; } = new PhysicalQuantityRTO(0, "ms");

        [ProtoMember(9)]
        public double BlockFactor
        {
            get; set;
        }

        [ProtoMember(10)]
        public PhysicalQuantityRTO HoldDuration { get; set; } = new PhysicalQuantityRTO(0, "ms");

        [ProtoMember(11)]
        public PhysicalQuantityRTO InrushDuration { get; set; } = new PhysicalQuantityRTO(0, "ms");

        [ProtoMember(12)]
        public double InrushFactor
        {
            get; set;
        }

        [ProtoMember(13)]
        public PhysicalQuantityRTO NominalDuration { get; set; } = new PhysicalQuantityRTO(0, "ms");

        [ProtoMember(14)]
        public double Loops
        {
            get; set;
        }

        /// <summary>
        /// Inductance defaults to henry here, whereas the relay definition's EffInductance uses
        /// millihenry.
        /// </summary>
        [ProtoMember(15)]
        public PhysicalQuantityRTO Inductance { get; set; } = new PhysicalQuantityRTO(0, "H");

        [ProtoMember(16)]
        public double InductanceTolerance
        {
            get; set;
        }

        [ProtoMember(17)]
        public ProtectionEnum Protection
        {
            get; set;
        }

        [ProtoMember(18)]
        public DiagnosisEnum Diagnosis
        {
            get; set;
        }

        /// <summary>
        /// Fault thresholds use different default units (open load in mA, overload and short
        /// circuit in A), so compare them by value and unit, not by the raw number.
        /// </summary>
        [ProtoMember(19)]
        public PhysicalQuantityRTO Openload { get; set; } = new PhysicalQuantityRTO(0, "mA");

        [ProtoMember(20)]
        public PhysicalQuantityRTO Overload { get; set; } = new PhysicalQuantityRTO(0, "A");

        [ProtoMember(21)]
        public PhysicalQuantityRTO ShortCircuit { get; set; } = new PhysicalQuantityRTO(0, "A");

    }
}
