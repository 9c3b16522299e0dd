/*
 * Carries the settings of an electronic load as a protobuf-net message, passing the electronic
 * load type to the base constructor. The PWM, usage, diagnosis and current-limit members mirror
 * the bulb definition. Capacitance, ESR, a power exponent and a constant-power flag take the place
 * of the inrush members.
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
    public class LoadDefinitionElectronicRTO : LoadDefinitionRTO
    {
        public LoadDefinitionElectronicRTO() : base(ReportViewerRTOs.Enums.LoadType.Electronic) { }

        public const string InitialPwmState = "Disable";

        [ProtoMember(1)]
        public Double LoadTolerance { get; set; }

        [ProtoMember(2)]
        public PhysicalQuantityRTO Pwm{ get; set; } = new PhysicalQuantityRTO(0, "");

        [ProtoMember(3)]
        public PhysicalQuantityRTO PwmFrequency{ get; set; } = new PhysicalQuantityRTO(0, "Hz");

        [ProtoMember(4)]
        public string PwmState{ get; set; } = InitialPwmState;

        [ProtoMember(5)]
        public Double Usage { get; set; }

        [ProtoMember(6)]
        public Boolean ReverseBlocked { get; set; }

        /// <summary>
        /// A plain Double, whereas the bulb definition keeps its Exponent as a unitless
        /// PhysicalQuantityRTO.
        /// </summary>
        [ProtoMember(7)]
        public Double PowerExponent { get; set; }

        [ProtoMember(8)]
        public PhysicalQuantityRTO EquivalentCapacitance{ get; set; } = new PhysicalQuantityRTO(0, "F");

        [ProtoMember(9)]
        public PhysicalQuantityRTO Esr{ get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(10)]
        public DiagnosisEnum Diagnosis{ get; set; }

        [ProtoMember(11)]
        public PhysicalQuantityRTO Openload{ get; set; } = new PhysicalQuantityRTO(0, "mA");

        [ProtoMember(12)]
        public PhysicalQuantityRTO Overload{ get; set; } = new PhysicalQuantityRTO(0, "A");

        [ProtoMember(13)]
        public PhysicalQuantityRTO ShortCircuit{ get; set; } = new PhysicalQuantityRTO(0, "A");

        /// <summary>
        /// ConstantPower defaults to false until it is set or read from the stream.
        /// </summary>
        [ProtoMember(14)]
        public Boolean ConstantPower{ get; set; }

        /// <summary>
        /// This member has no ProtoMember, so protobuf-net neither writes nor reads it, and a
        /// protobuf round trip leaves it at the enum's default.
        /// </summary>
        public ProtectionEnum Protection { get; set; }
    }
}
