using System.Collections.Generic;
using System.Linq;

using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    /// <summary>
    /// A channel is primary while ParallelPrimary is null; a secondary takes its load definition
    /// and topology from its primary, so the assigned ones are ignored while it is joined.
    /// </summary>
    [System.Serializable]
    public class ChannelDefinition
    {
        /// <summary>
        /// Used for deserialization and as a placeholder; the "none" channel type decides the
        /// initial wiring type through its IsBridge flag.
        /// </summary>
        internal ChannelDefinition()
            : this(new LoadDefinitionDTO(), new ChannelTypeParameterDTO("none"), new TopologyDTO(Topology.None))
        {
        }

        private readonly List<ChannelDefinition> parallelSecondary = new List<ChannelDefinition>(3);
        private ChannelTypeParameterDTO channelTypeParameter;

        public ChannelDefinition(LoadDefinitionDTO loadDefinition, ChannelTypeParameterDTO channelTypeParameter, TopologyDTO topology)
        {
            // Properties are set before ChannelTypeParameter because its setter reads
            // ChannelWiringType, which is still the default value at this point.
            this.AssignedTopology = topology;
            this.AssignedLoadDefinition = loadDefinition;
            this.ChannelTypeParameter = channelTypeParameter;
            // Repeats what the ChannelTypeParameter setter already did, so the wiring type always
            // follows the type parameter after construction.
            this.ChannelWiringType = this.ToChannelWiringType(channelTypeParameter.IsBridge);
        }

        /// <summary>
        /// Gets or sets the number of the channel (starting with 1).
        /// </summary>
        public int ChannelNumber { get; set; }

        /// <summary>
        /// Gets or sets the name of the channel.
        /// </summary>
        public string ChannelName { get; set; }

        /// <summary>
        /// Gets or sets the channel type.
        /// </summary>
        public ChannelTypeParameterDTO ChannelTypeParameter
        {
            get 
            {
                return this.channelTypeParameter;
            }

            set
            {
                this.channelTypeParameter = value;
                // A parallel primary that is still a bridge keeps its bridge or displacement
                // wiring; any other change resets the wiring to plain FullBridge or Channel and
                // drops the parallel primary state.
                if (value.IsBridge)
                {
                    // value must not be null, since IsBridge is read before any check.
                    if (this.ChannelWiringType == ChannelWiringType.ParallelPrimaryBridge || this.ChannelWiringType == ChannelWiringType.ParallelPrimaryDisplacement)
                    {
                        // if >=2 channels are given, dont change bridge type
                        return;
                    }
                }

                this.ChannelWiringType = this.ToChannelWiringType(value.IsBridge);
            }
        }

        /// <summary>
        /// Gets or sets the indicator if the channel is active.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the remark of the channel.
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// Gets or sets the assigned topology.
        /// Use this one to change the topology.
        /// </summary>
        public TopologyDTO AssignedTopology { get; set; }

        /// <summary>
        /// Gets or sets the assigned load definition.
        /// Use this one to change the load definition.
        /// </summary>
        public LoadDefinitionDTO AssignedLoadDefinition { get; set; }

        /// <summary>
        /// Gets the used load definition.
        /// </summary>
        public LoadDefinitionDTO UsedLoadDefinition
        {
            get
            {
                // Follows the primary chain recursively, so a secondary always reports its
                // primary's load definition.
                return this.IsPrimary ? this.AssignedLoadDefinition : this.ParallelPrimary.UsedLoadDefinition;
            }
        }

        /// <summary>
        /// Gets the used load type.
        /// </summary>
        public LoadType UsedLoadType
        {
            get
            {
                return this.UsedLoadDefinition.LoadType;
            }
        }

        /// <summary>
        /// Gets the used topology.
        /// Can be the assigned one if this is the primary one or the assigned of the primary one if secondary.
        /// </summary>
        public TopologyDTO UsedTopology
        {
            get
            {
                // Same recursion as UsedLoadDefinition; a cycle in ParallelPrimary would recurse
                // without end.
                return this.IsPrimary ? this.AssignedTopology : this.ParallelPrimary.UsedTopology;
            }
        }

        /// <summary>
        /// Gets or sets the parallel primary of this channel (set when this channel is a parallel secondary).
        /// </summary>
        public ChannelDefinition ParallelPrimary { get; set; }

        /// <summary>
        /// Set directly by SetBridgeType and RemoveSecondary, so it can differ from what the
        /// channel type parameter alone would give.
        /// </summary>
        public ChannelWiringType ChannelWiringType { get; set; }

        /// <summary>
        /// Gets the parallel secondaries of this channel.
        /// </summary>
        public IEnumerable<ChannelDefinition> ParallelSecondary
        {
            get
            {
                return this.parallelSecondary;
            }
        }

        /// <summary>
        /// A parallel primary displacement still counts as a bridge, which keeps bridge rules in
        /// CanAddSecondary and the type change checks.
        /// </summary>
        public bool IsBridge
        {
            get 
            {
                if (this.ChannelWiringType == ChannelWiringType.FullBridge)
                {
                    return true;
                }
                if (this.ChannelWiringType == ChannelWiringType.ParallelPrimaryBridge)
                {
                    return true;
                }
                if (this.ChannelWiringType == ChannelWiringType.ParallelPrimaryDisplacement)
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsParallel
        {
            get
            {
                // True for both ends of a join: a primary with secondaries and a secondary with a
                // primary.
                return this.ParallelPrimary != null || this.parallelSecondary.Count > 0;
            }
        }

        public bool IsPrimary
        {
            get 
            {
                return this.ParallelPrimary == null;
            }
        }

        /// <summary>
        /// Returns if the channel type parameter supports the given topologies.
        /// </summary>
        /// <returns>Returns true if the given topologies are supported. Otherwise false.</returns>
        public bool SupportsTopologies(IEnumerable<Topology> topologies)
        {
            // Without a supported topology list nothing is supported, even for an empty request.
            if (this.channelTypeParameter.SupportedTopologies == null)
            {
                return false;
            }

            return topologies.All(topology => this.channelTypeParameter.SupportedTopologies.Contains(topology));
        }

        /// <summary>
        /// Adds a secondary channel definition.
        /// For every given secondary channel definition the parallel primary reference is set to this instance.
        /// </summary>
        public void AddSecondary(ChannelDefinition channelDefinition)
        {
            channelDefinition.ParallelPrimary = this;
            this.parallelSecondary.Add(channelDefinition);
        }

        /// <summary>
        /// Returns whether the given channel definition can be added as a secondary.
        /// </summary>
        /// <returns>Returns true if the given channel definition can be added. If adding is not possible false is returned.</returns>
        public bool CanAddSecondary(ChannelDefinition secondaryChannelDefinition)
        {
            // Check if secondary channel supports topologies of primary channel
            if (this.ChannelTypeParameter.SupportedTopologies == null || !secondaryChannelDefinition.SupportsTopologies(this.ChannelTypeParameter.SupportedTopologies.ToList()))
            {
                return false;
            }

            // Check if this channel is a primary and is also not only a secondary one
            if (this.IsParallel && !this.IsPrimary)
            {
                return false;
            }

            // Do not allow channels that are already a secondary of another
            if (secondaryChannelDefinition.IsParallel)
            {
                return false;
            }

            // Allow adding if both channels are displacements
            if (!this.IsBridge && !secondaryChannelDefinition.IsBridge)
            {
                return true;
            }

            // Allow only if both are bridges
            if (this.IsBridge || secondaryChannelDefinition.IsBridge)
            {
                // Only reached when at least one side is a bridge, so a mixed pair is refused
                // here.
                if ((this.IsBridge && !secondaryChannelDefinition.IsBridge) || (!this.IsBridge && secondaryChannelDefinition.IsBridge))
                {
                    return false;
                }

                // A parallel primary displacement already holds its one allowed secondary, see
                // SetBridgeType.
                if (this.ChannelWiringType == ChannelWiringType.ParallelPrimaryDisplacement)
                {
                    return false;
                }

                // have to be a primary channel definition
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the secondaries of this channel.
        /// </summary>
        public void RemoveAllSecondary()
        {
            // Copies the list first, because RemoveSecondary changes parallelSecondary while it is
            // enumerated.
            var secondaries = this.parallelSecondary.ToList();
            foreach (var secondary in secondaries)
            {
                this.RemoveSecondary(secondary);
            }
        }

        /// <summary>
        /// Removes the given secondary of this channel.
        /// </summary>
        public void RemoveSecondary(ChannelDefinition channelDefinition)
        {
            this.parallelSecondary.Remove(channelDefinition);
            // When the last secondary is gone, a bridge primary falls back from its parallel
            // wiring type to plain Bridge.
            if (!this.parallelSecondary.Any() && this.IsBridge)
            {
                this.ChannelWiringType = ChannelWiringType.FullBridge;
            }

            // Cleared even if the channel was not in the list, so the secondary is always left as
            // a primary.
            channelDefinition.ParallelPrimary = null;
        }

        private ChannelWiringType ToChannelWiringType(bool channelType)
        {
            // single is preset as default
            var wiringType = ChannelWiringType.Channel;

            if (channelType)
            {
                wiringType = ChannelWiringType.FullBridge;
            }

            return wiringType;
        }

        public override string ToString()
        {
            return 
                string.Format(
                    "Number: {0}, Name: {1}, WiringType: {2}, IsBridge? {3}, Primary? {4}, Parallel? {5}", 
                    this.ChannelNumber, 
                    this.ChannelName, 
                    this.ChannelWiringType, 
                    this.IsBridge, 
                    this.IsPrimary,
                    this.IsParallel);
        }
    }
}
