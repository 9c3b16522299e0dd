/*
 * Identifies a product by its ID and carries a name along for display. Name and Id return an empty
 * string in place of null, while IsEmpty, equality and the hash code use the raw ID. Two values
 * with the same ID are therefore equal whatever their names; comparison is case-sensitive, and a
 * null ID does not equal an empty one.
 */
using System;
using ProtoBuf;
using DALRITRO.BRIRARA.EasyAPE.Common.Attributes;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Structs
{
    [Serializable]
    [ProtoContract]
    [ScriptApi]
    public struct ProductInfo
    {
        private string _id;
        private string _name;

        public ProductInfo(string id, string name)
            : this()
        {
            _id = id;
            _name = name;
        }

        [ProtoMember(1)]
        public string Name
        {
            get => _name ?? string.Empty;
            set => _name = value;
        }

        [ProtoMember(2)]
        public string Id
        {
            get => _id ?? string.Empty;
            set => _id = value;
        }

        public bool IsEmpty => string.IsNullOrEmpty(_id);

        public bool Equals(ProductInfo other)
        {
            return string.Equals(_id, other._id);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;

            return obj is ProductInfo && Equals((ProductInfo)obj);
        }

        public override int GetHashCode()
        {
            return _id?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            // Shows empty when there is no ID; otherwise the ID with the name in brackets, such as
            // 7 (A).
            return IsEmpty ? "empty" : _id + " (" + _name + ")";
        }
    }
}
