/*
 * Holds a product category's name and ID for data contract and protobuf serialization. It counts
 * as empty when the ID is null or empty, and ToString shows only the name.
 */
using System;
using System.Runtime.Serialization;
using ProtoBuf;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Structs
{
    [Serializable]
    [DataContract]
    [ProtoContract]
    public struct ProductCategoryInfo
    {
        /// <summary>
        /// The arguments come as name, then ID, the reverse of ProductInfo's constructor.
        /// </summary>
        public ProductCategoryInfo(string name, string id)
            : this()
        {
            Id = id;
            Name = name;
        }

        [DataMember]
        [ProtoMember(1)]
        public string Name { get; set; }

        [DataMember]
        [ProtoMember(2)]
        public string Id { get; set; }

        public bool IsEmpty => string.IsNullOrEmpty(Id);

        public override string ToString()
        {
            return Name;
        }
    }
}
