using ProtoBuf;
using ReportViewerRTOs.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// Class representing one of the different configured channel types that are available for channels of project/product.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class ChannelTypeParameterRTO
    {
        /// <summary>
        /// Gets or sets the database id of the channel type.
        /// </summary>
        [ProtoMember(1)]
        public String ChannelTypeId { get; set; }
        /// <summary>
        /// Gets or sets the name of the channel type.
        /// </summary>
        [ProtoMember(2)]
        public String Name { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this channel type is a bridge.
        /// </summary>
        [ProtoMember(3)]
        public Boolean IsBridge { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this channel type is a driver.
        /// </summary>
        [ProtoMember(4)]
        public Boolean IsDriver { get; set; }
        /// <summary>
        /// Gets or sets all supported topologis of this channel type.
        /// </summary>
        [XmlIgnore]
        [ProtoIgnore]
        public List<Topology> SupportedTopologies { get; set; }

        /// <summary>
        /// Gets a boolean that indicates whether channel definitions can be created or edited.
        /// If this is false, no definition can be selected for this channel.
        /// </summary>
        public virtual bool IsEmpty { get => false; }


        /// <summary>
        /// Constructor
        /// </summary>
        public ChannelTypeParameterRTO() { }

        /// <summary>
        /// Constructor taking its name as a param.
        /// </summary>
        /// <param name="name">Name of this parameter</param>
        public ChannelTypeParameterRTO(string name)
        {
            // SupportedTopologies is ignored by both protobuf and XML serialization, so a
            // deserialized instance has it null and both Supports methods then return false.
            Name = name;
            IsBridge = false;
            SupportedTopologies = new List<Topology>();
        }

        /// <summary>
        /// Checks whether the supportedTopologies are supported by this channel type.
        /// </summary>
        /// <param name="topologies">topologies to check for.</param>
        /// <returns>true if the topologies are supportedTopologies, otherwise false.</returns>
        public bool SupportsTopologies(IEnumerable<Topology> topologies)
        {
            // For an empty topologies sequence All returns true, so an empty request counts as
            // supported whenever SupportedTopologies is not null.
            return SupportedTopologies != null && topologies.All(topology => SupportedTopologies.Contains(topology));
        }

        /// <summary>
        /// Checks whether the selected topology is supported by this channel type.
        /// </summary>
        /// <param name="topologies">topology to check for.</param>
        /// <returns>true if the topology is supported, otherwise false.</returns>
        public bool SupportsTopology(Topology topologies)
        {
            // A null SupportedTopologies yields false rather than an exception, which is the
            // normal state after deserialization.
            return SupportedTopologies != null && SupportedTopologies.Contains(topologies);
        }

        /// <summary>
        /// Special channel type that represents an empty dropdown list (no selection available).
        /// When selected, <see cref="IsEmpty"/> must be true.
        /// </summary>
        [Serializable]
        public class Empty : ChannelTypeParameterRTO
        {
            /// <inheritdoc/>
            public Empty() : base(string.Empty) { }

            /// <inheritdoc/>
            public override bool IsEmpty { get => true; }
        }
    }
}
