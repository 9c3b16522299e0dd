/*
 * Carries the settings of a bulb load as a protobuf-net message. The parameterless constructor
 * hands the bulb load type to the base class. Property initializers give each quantity a zero
 * value with its unit and give PwmState its starting text, so members absent from a deserialized
 * stream keep these defaults.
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
    public class LoadDefinitionBulbRTO : LoadDefinitionRTO
    {
        /// <summary>
        /// The full name is needed because LoadType also exists in the other imported Enums
        /// namespace; the base receives the ReportViewerRTOs one.
        /// </summary>
        public LoadDefinitionBulbRTO() : base(ReportViewerRTOs.Enums.LoadType.Bulb) { }

        /// <summary>
        /// Being const, this text is compiled into every caller that reads it, so changing it means
        /// rebuilding those callers too.
        /// </summary>
        public const string InitialPwmState = "Disable";

        /// <summary>
        /// ProtoMember numbers identify fields on the wire. Renumbering or reusing one makes stored
        /// data land in the wrong property.
        /// </summary>
        [ProtoMember(1)]
        public Double LoadTolerance { get; set; }

        [ProtoMember(2)]
        public PhysicalQuantityRTO Pwm { get; set; } = new PhysicalQuantityRTO(0, "");

        [ProtoMember(3)]
        public PhysicalQuantityRTO PwmFrequency { get; set; } = new PhysicalQuantityRTO(0, "Hz");

        [ProtoMember(4)]
        public string PwmState{ get; set; } = InitialPwmState;

        [ProtoMember(5)]
        public Double Usage { get; set; }

        [ProtoMember(6)]
        public Boolean ReverseBlocked { get; set; }

        /// <summary>
        /// InrushFactor is a plain Double with no unit, unlike the neighbouring inrush timings,
        /// which default to 0 ms.
        /// </summary>
        [ProtoMember(7)]
        public Double InrushFactor { get; set; }

        [ProtoMember(8)]
        public PhysicalQuantityRTO InrushDuration{ get; set; } = new PhysicalQuantityRTO(0, "ms");

        [ProtoMember(9)]
        public PhysicalQuantityRTO InrushTau{ get; set; } = new PhysicalQuantityRTO(0, "ms");

        [ProtoMember(10)]
        public PhysicalQuantityRTO Exponent{ get; set; } = new PhysicalQuantityRTO(0, "");

        [ProtoMember(11)]
        public ProtectionEnum Protection{ get; set; }

        [ProtoMember(12)]
        public DiagnosisEnum Diagnosis{ get; set; }

        [ProtoMember(13)]
        public PhysicalQuantityRTO Openload{ get; set; } = new PhysicalQuantityRTO(0, "mA");

        [ProtoMember(14)]
        public PhysicalQuantityRTO Overload{ get; set; } = new PhysicalQuantityRTO(0, "A");

        [ProtoMember(15)]
        public PhysicalQuantityRTO ShortCircuit{ get; set; } = new PhysicalQuantityRTO(0, "A");
    }
}
