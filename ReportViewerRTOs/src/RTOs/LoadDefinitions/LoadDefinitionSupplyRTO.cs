/*
 * Describes a supply load by its output voltage and output current, each with a tolerance, on top
 * of the base fields. The constructor sets LoadType to Supply, and the base maps this subtype
 * under ProtoInclude tag 57.
 */
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using System;
using System.Xml.Serialization;

namespace ReportViewerRTOs.RTOs.LoadDefinitions
{
    [Serializable]
    [ProtoContract]
    public class LoadDefinitionSupplyRTO : LoadDefinitionRTO
    {
        public LoadDefinitionSupplyRTO() : base(LoadType.Supply)
        {
        }

        [ProtoMember(1)]
        public PhysicalQuantityRTO OutputVoltage { get; set; } = new PhysicalQuantityRTO(0, "V");

        /// <summary>
        /// Tolerances are plain doubles with no unit attached.
        /// </summary>
        [ProtoMember(2)]
        public double OutputVoltageTolerance
        {
            get; set;
        }

        [ProtoMember(3)]
        public PhysicalQuantityRTO OutputCurrent { get; set; } = new PhysicalQuantityRTO(0, "A");

        [ProtoMember(4)]
        public double OutputCurrentTolerance
        {
            get; set;
        }
    }
}
