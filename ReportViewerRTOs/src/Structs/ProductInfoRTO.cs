/*
 * Identifies a product by id and name, with identity resting on the id alone, so equality and hash
 * code ignore the name.
 */
using System;
using ProtoBuf;

namespace ReportViewerRTOs.Structs
{
    /// <summary>
    /// represents a product with its id and name
    /// </summary>
    [Serializable]
    [ProtoContract]
    public struct ProductInfoRTO
    {
        private string _id;
        private string _name;

        public ProductInfoRTO(string id, string name)
        {
            _id = id;
            _name = name;
        }

        [ProtoMember(1)]
        public string Name
        {
            // Never returns null; a default struct or a null assignment reads back as an empty
            // string.
            get => _name ?? string.Empty;
            set => _name = value;
        }

        [ProtoMember(2)]
        public string Id
        {
            get => _id ?? string.Empty;
            set => _id = value;
        }

        /// <summary>
        /// Checks the raw field, so both a null id and an empty id count as empty.
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(_id);

        /// <summary>
        /// Compares raw ids, so id 1 named A equals id 1 named B. A null id and an empty id are not
        /// equal, though both read as empty through Id.
        /// </summary>
        public bool Equals(ProductInfoRTO other)
        {
            return string.Equals(_id, other._id);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is ProductInfoRTO && Equals((ProductInfoRTO) obj);
        }

        public override int GetHashCode()
        {
            return _id?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            // Id 7 with name Pump gives "7 (Pump)", and a null name gives "7 ()".
            return IsEmpty ? "empty" : _id + " (" + _name + ")";
        }
    }
}
