/*
 * Carries the settings of an LED load as a protobuf-net message, passing the LED load type to the
 * base constructor. Forward-voltage, current and output-voltage quantities default to zero with
 * their units. The PWM, usage, tolerance, protection, diagnosis and current-limit members follow
 * the pattern of the bulb and electronic definitions.
 */
using System;
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace ReportViewerRTOs.RTOs.LoadDefinitions
{
    [Serializable]
    [ProtoContract]
    public class LoadDefinitionLedRTO : LoadDefinitionRTO
    {
        /// <summary>
        /// Qualified in full because LoadType is found in both imported Enums namespaces.
        /// </summary>
        public LoadDefinitionLedRTO() : base(ReportViewerRTOs.Enums.LoadType.Led) { }

        public const string InitialPwmState = "Disable";

        [ProtoMember(1)]
        public PhysicalQuantityRTO ForwardVoltage25Celsius { get; set; } = new PhysicalQuantityRTO(0, "V");

        [ProtoMember(2)]
        public PhysicalQuantityRTO ForwardVoltageDrift { get; set; } = new PhysicalQuantityRTO(0, "V");

        [ProtoMember(3)]
        public PhysicalQuantityRTO LoadCurrent { get; set; } = new PhysicalQuantityRTO(0, "A");

        [ProtoMember(4)]
        public PhysicalQuantityRTO OutputVoltage { get; set; } = new PhysicalQuantityRTO(0, "V");

        /// <summary>
        /// Color is free text with "Blue" as its starting value; nothing here restricts it to a
        /// fixed set.
        /// </summary>
        [ProtoMember(5)]
        public String Color{ get; set; } = "Blue";

        /// <summary>
        /// NumberLEDs is an int and starts at 0; nothing here rejects zero or negative counts.
        /// </summary>
        [ProtoMember(6)]
        public int NumberLEDs{ get; set; }

        [ProtoMember(7)]
        public PhysicalQuantityRTO Pwm{ get; set; } = new PhysicalQuantityRTO(0, "");

        [ProtoMember(8)]
        public PhysicalQuantityRTO PwmFrequency{ get; set; } = new PhysicalQuantityRTO(0, "Hz");

        [ProtoMember(9)]
        public string PwmState{ get; set; } = InitialPwmState;

        [ProtoMember(10)]
        public Double Usage { get; set; }


        [ProtoMember(11)]
        public Boolean IsStandardLoad{ get; set; }

        [ProtoMember(12)]
        public Double LoadTolerance { get; set; }

        /// <summary>
        /// Unlike the electronic definition's Protection, this one is tagged and therefore does
        /// travel through protobuf-net.
        /// </summary>
        [ProtoMember(13)]
        public ProtectionEnum Protection { get; set; }

        [ProtoMember(14)]
        public DiagnosisEnum Diagnosis{ get; set; }

        [ProtoMember(15)]
        public PhysicalQuantityRTO Openload{ get; set; } = new PhysicalQuantityRTO(0, "mA");

        [ProtoMember(16)]
        public PhysicalQuantityRTO Overload{ get; set; } = new PhysicalQuantityRTO(0, "A");

        [ProtoMember(17)]
        public PhysicalQuantityRTO ShortCircuit{ get; set; } = new PhysicalQuantityRTO(0, "A");
    }
}
