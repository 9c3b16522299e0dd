using ProtoBuf;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace ReportViewerRTOs.Structs
{
    /// <summary>
    /// struct for physical quantities
    /// </summary>
    [Serializable]
    [DataContract]
    [ProtoContract]
    public struct PhysicalQuantityRTO
    {

        /// <summary>
        /// Chaining to this() zeroes every field first, which a struct constructor needs before its
        /// own assignments. The given value is stored as non-null, so the result always has
        /// HasValue true.
        /// </summary>
        public PhysicalQuantityRTO(double value, string unit) : this()
        {
            NullableValue = value;
            Unit = unit;
        }

        //Since struct numeric properties are initialized with default 0 (not null), we cannot differetiate 
        //between 0 value and not initialized. This prevents ouyr entities from being serialized/deserialized with
        //incorrect data. Therefore entities uses HasValue and Value. HAsValue inidicates that based a value is 
        //set weather to NULL or Not This enables us to able to serialize u/ proto-buff
        [DataMember]
        [ProtoMember(1)]
        public double? NullableValue { get; set; }

        /// <summary>
        /// value within <see cref="Unit"/>
        /// </summary>
        public double Value => NullableValue ?? 0.0;

        /// <summary>
        /// unit of the value
        /// </summary>
        [DataMember]
        [ProtoMember(2)]
        public string Unit { get; set; }

        /// <summary>
        /// flag indicating that the instance is not set
        /// </summary>
        public bool IsEmpty => !HasValue;

        /// <summary>
        /// False only when the nullable field is null, so a stored 0.0 still counts as set.
        /// default(PhysicalQuantityRTO) has no value.
        /// </summary>
        public bool HasValue => NullableValue.HasValue;

        public override string ToString()
        {
            // Formats with the invariant culture and up to three decimals, e.g. 1.23456 with unit
            // "A" gives "1.235 A". An empty quantity prints as 0.
            return Value.ToString("0.###", CultureInfo.InvariantCulture) + " " + Unit;
        }

        public string ToString(string numberFormat)
        {
            return Value.ToString(numberFormat, CultureInfo.InvariantCulture) + " " + Unit;
        }

        /// <summary>
        /// An empty quantity converts to 0.0 with no error, so callers that must tell unset from
        /// zero should check HasValue first.
        /// </summary>
        public static implicit operator double(PhysicalQuantityRTO physicalQuantityRto)
        {
            return physicalQuantityRto.Value;
        }
    }
}
