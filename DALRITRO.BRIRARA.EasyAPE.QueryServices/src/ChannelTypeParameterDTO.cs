/*
 * Describes a channel type by name, id, bridge and driver flags and supported topologies. A nested
 * Empty subclass marks the absence of a channel type. The class also checks whether one topology,
 * or every topology in a set, is supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class ChannelTypeParameterDTO
    {
        public ChannelTypeParameterDTO(){}

        public ChannelTypeParameterDTO(string name)
        {
            Name = name;
            IsBridge = false;
            SupportedTopologies = new List<Topology>();
        }

        public string ChannelTypeId { get; set; }

        public string Name { get; set; }
        public bool IsBridge { get; set; }
        public bool IsDriver { get; set; }

        /// <summary>
        /// XmlIgnore keeps this list out of XML. After XML deserialization it is the empty list
        /// from this initializer.
        /// </summary>
        [XmlIgnore]
        public List<Topology> SupportedTopologies { get; set; } = new List<Topology>();
        public virtual bool IsEmpty => false;

        [Serializable]
        public class Empty: ChannelTypeParameterDTO
        {
            public Empty() : base(string.Empty)
            {
            }

            /// <summary>
            /// Callers test IsEmpty rather than null to recognise this marker.
            /// </summary>
            public override bool IsEmpty => true;
        }

        public bool SupportsTopologies(IEnumerable<Topology> topologies)
        {
            // An empty topologies argument gives true, because All of nothing is true. A null
            // argument throws ArgumentNullException from Linq.
            return SupportedTopologies != null && topologies.All(topology => SupportedTopologies.Contains(topology));
        }

        public bool SupportsTopology(Topology topologies)
        {
            return SupportedTopologies != null && SupportedTopologies.Contains(topologies);
        }
    }
}
