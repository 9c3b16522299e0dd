/*
 * Carries the voltage, extended voltage, temperature, reverse-polarity and load-dump limits as
 * protobuf-serialized quantities, each a PhysicalQuantityRTO holding a value and a unit string.
 * Every quantity property starts as zero in its own unit, so a new instance yields no null
 * quantity unless a caller assigns one.
 */
using ProtoBuf;
using ReportViewerRTOs.Structs;
using System;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
#pragma warning disable S3875 // "operator==" should not be overloaded on reference types
    public class OperatingRangesRTO
#pragma warning restore S3875 // "operator==" should not be overloaded on reference types
    {

        /// <summary>
        /// Id is the only member without an initializer, so it stays null until set.
        /// </summary>
        [ProtoMember(1)]
        public string Id { get; set; }
        /// <summary>
        /// Member numbers 1 to 12 are the wire tags; changing or reusing one stops data written
        /// under the old numbers from reading back into the same property.
        /// </summary>
        [ProtoMember(2)]
        public PhysicalQuantityRTO VoltageRangeMin { get; set; } = new PhysicalQuantityRTO(0, "V");

        [ProtoMember(3)]
        public PhysicalQuantityRTO VoltageRangeMax { get; set; } = new PhysicalQuantityRTO(0, "V");

        [ProtoMember(4)]
        public PhysicalQuantityRTO ExtendedVoltageRangeMin { get; set; } = new PhysicalQuantityRTO(0, "V");

        [ProtoMember(5)]
        public PhysicalQuantityRTO ExtendedVoltageRangeMax { get; set; } = new PhysicalQuantityRTO(0, "V");


        /// <summary>
        /// Temperatures use the unit string degC and durations below use ms; the strings are stored
        /// as written and nothing converts between units.
        /// </summary>
        [ProtoMember(6)]
        public PhysicalQuantityRTO TemperatureRangeMin { get; set; } = new PhysicalQuantityRTO(0, "degC");

        [ProtoMember(7)]
        public PhysicalQuantityRTO TemperatureRangeMax { get; set; } = new PhysicalQuantityRTO(0, "degC");

        [ProtoMember(8)]
        public PhysicalQuantityRTO ReversePolarityVoltage { get; set; } = new PhysicalQuantityRTO(0, "V");
        
        [ProtoMember(9)]
        public PhysicalQuantityRTO ReversePolarityDuration { get; set; } = new PhysicalQuantityRTO(0, "ms");
        
        [ProtoMember(10)]
        public PhysicalQuantityRTO ReversePolarityTemperature { get; set; } = new PhysicalQuantityRTO(0, "degC");
        
        [ProtoMember(11)]
        public PhysicalQuantityRTO LoadDumpVoltage { get; set; } = new PhysicalQuantityRTO(0, "V"); 
        
        [ProtoMember(12)]
        public PhysicalQuantityRTO LoadDumpDuration { get; set; } = new PhysicalQuantityRTO(0, "ms"); 

        /// <summary>
        /// serilaization constructor
        /// </summary>
        public OperatingRangesRTO()
        {
        }
    }
}
