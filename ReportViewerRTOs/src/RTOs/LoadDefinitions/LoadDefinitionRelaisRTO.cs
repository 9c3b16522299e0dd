/*
 * Holds a relay load's settings beyond the base fields: tolerance, inductance and effective
 * inductance, usage, reverse blocking, protection, diagnosis and fault thresholds. The constructor
 * sets LoadType to Relais, and the base class maps this subtype under ProtoInclude tag 56.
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
    public class LoadDefinitionRelaisRTO : LoadDefinitionRTO
    {
        /// <summary>
        /// The qualified name picks LoadType from ReportViewerRTOs.Enums, as a second enum
        /// namespace is also imported.
        /// </summary>
        public LoadDefinitionRelaisRTO() : base(ReportViewerRTOs.Enums.LoadType.Relais)
        {
        }

        [ProtoMember(1)]
        public double LoadTolerance
        {
            get; set;
        }

        [ProtoMember(2)]
        public PhysicalQuantityRTO Inductance { get; set; } = new PhysicalQuantityRTO(0, "H");

        [ProtoMember(4)]
        public double InductanceTolerance
        {
            get; set;
        }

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
        /// EffInductance defaults to millihenry while Inductance defaults to henry, so a stored
        /// value of 5 means 0.005 H here.
        /// </summary>
        [ProtoMember(7)]
        public PhysicalQuantityRTO EffInductance { get; set; } = new PhysicalQuantityRTO(0, "mH");

        [ProtoMember(8)]
        public ProtectionEnum Protection
        {
            get; set;
        }

        [ProtoMember(9)]
        public DiagnosisEnum Diagnosis
        {
            get; set;
        }

        /// <summary>
        /// Open load starts in mA, overload and short circuit in A.
        /// </summary>
        [ProtoMember(10)]
        public PhysicalQuantityRTO Openload { get; set; } = new PhysicalQuantityRTO(0, "mA");

        [ProtoMember(11)]
        public PhysicalQuantityRTO Overload { get; set; } = new PhysicalQuantityRTO(0, "A");

        [ProtoMember(12)]
        public PhysicalQuantityRTO ShortCircuit { get; set; } = new PhysicalQuantityRTO(0, "A");
    }
}
