/*
 * Pairs a number with a unit text. A missing number is stored as null and read as 0 through Value,
 * ToString and the implicit double conversion, so use HasValue to tell an empty quantity from a
 * real zero.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using ProtoBuf;
using DALRITRO.BRIRARA.EasyAPE.Common.Attributes;
using DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Structs
{
    [Serializable]
    [DataContract]
    [ProtoContract]
    [ScriptApi]
    public struct PhysicalQuantity
    {
        public PhysicalQuantity(double value, string unit)
            : this()
        {
            NullableValue = value;
            Unit = unit;
        }

        /// <summary>
        /// Only NullableValue and Unit are serialized. Protobuf tags 1 and 2 identify them in
        /// stored data, so changing the tags would change how existing data is read.
        /// </summary>
        [DataMember]
        [ProtoMember(1)]
        public double? NullableValue { get; set; }

        public double Value { get => NullableValue ?? 0; }

        [DataMember]
        [ProtoMember(2)]
        public string Unit { get; set; }

        public bool IsEmpty => !HasValue;

        public bool HasValue => NullableValue != null;

        public override string ToString()
        {
            // Shows at most three decimals in invariant culture: 1.23456 with unit V gives 1.235
            // V.
            return Value.ToString("0.###", CultureInfo.InvariantCulture) + " " + Unit;
        }

        public string ToString(string numberFormat)
        {
            return Value.ToString(numberFormat, CultureInfo.InvariantCulture) + " " + Unit;
        }
        public static implicit operator double(PhysicalQuantity physicalQuantity)
        {
            return physicalQuantity.Value;
        }
    }
}
