/*
 * Models how the channels of a product are wired: an ordered set of channel definitions plus
 * parallel links, where secondaries attach to a primary and use its load definition and topology.
 * Number-based operations go through the ChannelDefinitionDictionary, so a number outside
 * 1..ChannelDefinitionCount raises an ArgumentException. SetChannelDefinitions resizes and retypes
 * channels. It then calls ChannelTypeChanged to drop links whose bridge kinds no longer match and
 * reapplies the ParallelProducts grouping. The Can methods only report whether a link change is
 * allowed, while SetParallel and UnsetParallel apply it without checking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using DALRITRO.BRIRARA.EasyAPE.Common;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    [System.Serializable]
    public class ChannelWiring
    {
        /// <summary>
        /// Sole storage of the channels; every channel view below is derived from it.
        /// </summary>
        private readonly ChannelDefinitionDictionary channelDefinitionDictionary;

        /// <summary>
        /// Gives an unnamed wiring a unique friendly name from a new GUID.
        /// </summary>
        public ChannelWiring()
            : this("in-memory " + Guid.NewGuid())
        {
        }

        public ChannelWiring(string friendlyName)
        {
            this.FriendlyName = friendlyName;
            this.ParallelProducts = 0;
            this.channelDefinitionDictionary = new ChannelDefinitionDictionary();
        }

        /// <summary>
        /// Chains to the parameterless constructor for the name and a zero ParallelProducts, then
        /// replaces its empty dictionary with one built from the given definitions, which must be
        /// numbered 1..n.
        /// </summary>
        public ChannelWiring(IEnumerable<ChannelDefinition> channelDefinitions)
            : this()
        {
            this.channelDefinitionDictionary = new ChannelDefinitionDictionary(channelDefinitions);
        }

        public string FriendlyName { get; }

        public IEnumerable<ChannelDefinition> ChannelDefinitions
        {
            get 
            {
                // Secondaries are left out because they follow their primary;
                // AllChannelDefinitions includes them.
                return this.channelDefinitionDictionary.ChannelDefinitions
                    .Where(x => x.IsPrimary);
            }
        }

        public IEnumerable<ChannelDefinition> ActiveChannelDefinitions
        {
            get
            {
                return this.channelDefinitionDictionary.ChannelDefinitions
                    .Where(x => x.IsPrimary && x.IsActive);
            }
        }

        public IEnumerable<ChannelDefinition> AllChannelDefinitions
        {
            get
            {
                return this.channelDefinitionDictionary.ChannelDefinitions;
            }
        }

        /// <summary>
        /// Above zero means the grouping built by SetParallelProducts is in place; zero means no
        /// such grouping.
        /// </summary>
        public int ParallelProducts { get; private set; }

        public int ChannelDefinitionCount
        {
            get
            {
                return this.channelDefinitionDictionary.Count;
            }
        }
        /// <summary>
        /// Checks primaries only. Finding a bridge also resets ParallelProducts to zero as a side
        /// effect, while the parallel links themselves are left as they are.
        /// </summary>
        public bool HasChannelWiringABridge()
        {
            if (ChannelDefinitionCount == 0)
            {
                return false;
            }

            foreach (var chanDef in ChannelDefinitions)
            {
                if (chanDef.IsBridge)
                {
                    ParallelProducts = 0;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces an existing channel in place and stamps it with channelNumber; it cannot add a
        /// channel.
        /// </summary>
        public void UpdateChannelDefinition(int channelNumber, ChannelDefinition channelDefinition)
        {
            this.channelDefinitionDictionary[channelNumber] = channelDefinition;
        }

        /// <summary>
        /// Exchanges name, assigned load definition and assigned topology between two channels;
        /// channel type, wiring type, active flag and parallel links stay with their channel
        /// numbers.
        /// </summary>
        public void SwapLoadDefinition(int sourceChannelNumber, int targetChannelNumber)
        {
            var sourceChannel = this.Get(sourceChannelNumber);
            var targetChannel = this.Get(targetChannelNumber);

            // channel names are not part of the load definition but must be swapped for display
            string channelName = sourceChannel.ChannelName;
            sourceChannel.ChannelName = targetChannel.ChannelName;
            targetChannel.ChannelName = channelName;

            // swap the load definition
            var loadDefinition = targetChannel.AssignedLoadDefinition;
            targetChannel.AssignedLoadDefinition = sourceChannel.AssignedLoadDefinition;
            sourceChannel.AssignedLoadDefinition = loadDefinition;

            // swap the topologies
            var topology = targetChannel.AssignedTopology;
            targetChannel.AssignedTopology = sourceChannel.AssignedTopology;
            sourceChannel.AssignedTopology = topology;
        }

        /// <summary>
        /// Copies load definitions and topologies by position onto channels 1..n, where n is the
        /// smaller of the list length and the channel count. It returns the numbers of the accepted
        /// channels. topologies needs at least n entries and channelRestrictionsDict a key for each
        /// of 1..n, or indexing throws.
        /// </summary>
        public IList<int> Takeover(List<LoadDefinitionDTO> loadDefinitions, List<TopologyDTO> topologies, Dictionary<int, List<Topology>> channelRestrictionsDict)
        {
            var changedChannelNames = new List<int>();

            for (int i = 0; i < loadDefinitions.Count && i < this.ChannelDefinitionCount; i++)
            {
                var channelDefinition = this.Get(i + 1);
                // The conditional operator binds more loosely than ||. A non-empty restriction
                // list therefore decides alone, and a driver is skipped if its topology is absent.
                // With no restrictions, the channel type is asked, and a driver channel is
                // accepted even without support.
                var channelRestrictions = channelRestrictionsDict[i + 1];

                // take over channels that exist in this wiring and supports the topologies
                if (channelRestrictions.Any() ? 
                    channelRestrictions.Contains(topologies[i].Topology) :
                        this.SupportsChannelTheTopology(channelDefinition.ChannelTypeParameter, topologies[i].Topology)
                    || channelDefinition.ChannelTypeParameter.IsDriver)
                {
                    // Driver channels are reported as accepted but keep their own load definition
                    // and topology.
                    if (!channelDefinition.ChannelTypeParameter.IsDriver)
                    {
                        channelDefinition.AssignedTopology = topologies[i];
                        channelDefinition.AssignedLoadDefinition = loadDefinitions[i];
                    }

                    changedChannelNames.Add(i + 1);
                }
            }

            return changedChannelNames;
        }

        private bool SupportsChannelTheTopology(ChannelTypeParameterDTO channelTypeParameter, Topology topology)
        {
            return channelTypeParameter.SupportsTopology(topology);
        }

        public void AddChannelDefinition(ChannelDefinition channelDefinition)
        {
            this.channelDefinitionDictionary.Add(channelDefinition);
        }

        /// <summary>
        /// Appends in the given order, numbering from Count + 1.
        /// </summary>
        public void AddChannelDefinition(params ChannelDefinition[] channelDefinitions)
        {
            this.channelDefinitionDictionary.Add(channelDefinitions.AsEnumerable());
        }

        public void RemoveChannelDefinition(int channelNumber)
        {
            this.channelDefinitionDictionary.Remove(channelNumber);
        }

        /// <summary>
        /// Resizes the wiring to one channel per type parameter. Each previously existing channel
        /// whose type name changed is replaced with the matching default definition. It returns the
        /// numbers of channels whose load definition could not be carried over and whose names were
        /// reset. defaultChannelDefinitions needs at least one entry per type parameter.
        /// </summary>
        public List<int> SetChannelDefinitions(List<ChannelTypeParameterDTO> channelTypeParameters, List<ChannelDefinition> defaultChannelDefinitions)
        {
            var changedChannelNames = new List<int>();

            // remove or add channels
            var loadDefinitionCount = this.channelDefinitionDictionary.Count;
            var channelTypeParameterCount = channelTypeParameters.Count();
            // Shrinking: channels above the new count first lose their parallel links, so no kept
            // channel stays linked to a dropped one; with 4 channels and 2 parameters, channels 3
            // and 4 are unlinked, then Cut(2) removes them.
            if (loadDefinitionCount > channelTypeParameterCount)
            {
                // remove unneeded channels
                for (int i = channelTypeParameterCount; i < this.ChannelDefinitionCount; i++)
                {
                    var channelDefinition = Get(i + 1);
                    if (channelDefinition.IsParallel)
                    {
                        if (channelDefinition.IsPrimary)
                        {
                            channelDefinition.RemoveAllSecondary();
                        }
                        else
                        {
                            this.UnsetParallel(channelDefinition.ParallelPrimary.ChannelNumber, channelDefinition.ChannelNumber);
                        }
                    }
                }

                this.channelDefinitionDictionary.Cut(channelTypeParameterCount);
            }

            // Growing: the defaults for the new positions are appended unchanged and numbered from
            // the old count + 1.
            if (loadDefinitionCount < channelTypeParameterCount)
            {
                // add missing channels
                for (int i = loadDefinitionCount; i < channelTypeParameterCount; i++)
                {
                    this.channelDefinitionDictionary.Add(defaultChannelDefinitions[i]);
                }
            }

            // Bounded by the old count, so the channels just appended are not compared again.
            for (int i = 0; i < channelTypeParameters.Count && i < loadDefinitionCount; i++)
            {
                var chanNum = i + 1;
                var loadDefinition = this.Get(chanNum);
                var channelDefinition = defaultChannelDefinitions[i];

                // Only for changed channels apply new defaults
                if (loadDefinition.ChannelTypeParameter.Name != channelTypeParameters[i].Name)
                {
                    // Check if load Definition is of the same type as the new one (can the new one handle the assigned load definition)
                    if (loadDefinition.AssignedTopology != null && 
                        channelTypeParameters[i].SupportsTopologies(new List<Topology>() { loadDefinition.AssignedTopology.Topology }) &&
                        !channelTypeParameters[i].IsDriver)
                    {
                        // The new type can carry the old topology, so the channel keeps its name,
                        // load definition and topology.
                        channelDefinition.ChannelName = loadDefinition.ChannelName;
                        channelDefinition.AssignedLoadDefinition = loadDefinition.AssignedLoadDefinition;
                        channelDefinition.AssignedTopology = loadDefinition.AssignedTopology;
                    }
                    else                        
                    {
                        // Otherwise the default's load definition stays, the name becomes "Channel
                        // n", and the number is reported to the caller.
                        channelDefinition.ChannelName = "Channel " + chanNum;
                        changedChannelNames.Add(chanNum);
                    }
                    
                    // Parallel links move to the replacement; AddSecondary repoints each old
                    // secondary's ParallelPrimary to it.
                    channelDefinition.ParallelPrimary = loadDefinition.ParallelPrimary;

                    foreach (var parallelLoadDef in loadDefinition.ParallelSecondary)
                    {
                        channelDefinition.AddSecondary(parallelLoadDef);
                    }

                    // The setter recomputes the wiring type from IsBridge unless the definition is
                    // already a parallel-primary bridge or displacement.
                    channelDefinition.ChannelTypeParameter = channelTypeParameters[i];

                    this.UpdateChannelDefinition(chanNum, channelDefinition);
                    // Runs after the replacement is stored because ChannelTypeChanged looks the
                    // channel up by number, then drops links whose bridge kind now differs.
                    this.ChannelTypeChanged(chanNum);
                }
            }

            // Reapplies the grouping after the changes. ParallelProducts is zeroed first because
            // SetParallelProducts returns early on an unchanged value. If a bridge exists,
            // HasChannelWiringABridge has already set it to zero and nothing is rebuilt.
            if (this.ParallelProducts > 0 && !this.HasChannelWiringABridge())
            {
                var parallelProducts = this.ParallelProducts;
                this.ParallelProducts = 0;
                this.SetParallelProducts(parallelProducts);
            }

            return changedChannelNames;
        }

        public ChannelDefinition Get(int channelNumber)
        {
            return this.channelDefinitionDictionary[channelNumber];
        }

        /// <summary>
        /// Searches all channels, secondaries included; Single throws when no channel or more than
        /// one channel has the name.
        /// </summary>
        public ChannelDefinition Get(string channelName)
        {
            return this.channelDefinitionDictionary.ChannelDefinitions.Single(x => x.ChannelName == channelName);
        }

        /// <summary>
        /// Answers without changing anything: the same number, an unknown number or a refusal by
        /// CanAddSecondary each give false.
        /// </summary>
        public bool CanSetParallel(int primaryChannelNumber, int secondaryChannelNumber)
        {
            if (primaryChannelNumber == secondaryChannelNumber)
            {
                return false;
            }

            if (!this.channelDefinitionDictionary.IsExisting(primaryChannelNumber) || 
                !this.channelDefinitionDictionary.IsExisting(secondaryChannelNumber))
            {
                return false;
            }

            var primaryLoadDef = this.channelDefinitionDictionary[primaryChannelNumber];
            var secondaryLoadDef = this.channelDefinitionDictionary[secondaryChannelNumber];

            return primaryLoadDef.CanAddSecondary(secondaryLoadDef);
        }

        public bool Check(int channelNumber, Predicate<ChannelDefinition> predicate)
        {
            var channelDefinition = this.Get(channelNumber);
            return predicate.Invoke(channelDefinition);
        }

        /// <summary>
        /// Sets a primary's wiring type directly; for ParallelPrimaryDisplacement the secondaries
        /// are trimmed from the end until one is left, and that one is not checked.
        /// </summary>
        public void SetBridgeType(int primaryChannelNumber, ChannelWiringType channelWiringType)
        {
            var primaryDisplacement = this.Get(primaryChannelNumber);

            if (channelWiringType == ChannelWiringType.ParallelPrimaryDisplacement)
            {
                // only 1 secondary is allowed
                while (primaryDisplacement.ParallelSecondary.Count() > 1)
                {
                    primaryDisplacement.RemoveSecondary(primaryDisplacement.ParallelSecondary.ToList()[primaryDisplacement.ParallelSecondary.Count() - 1]);
                }
            }

            primaryDisplacement.ChannelWiringType = channelWiringType;
        }

        /// <summary>
        /// Repairs parallel links after a channel's type changed. A primary loses all its
        /// secondaries as soon as one of them differs from it in IsBridge. A secondary whose
        /// IsBridge differs from its primary is unlinked alone.
        /// </summary>
        public void ChannelTypeChanged(int channelNumber)
        {
            var channelDefinition = this.Get(channelNumber);

            // Is a primary channel
            if (channelDefinition.ParallelPrimary == null) 
            {
                bool recalculation = false;

                // Remove all secondaries if they was parallel bridge or bridge channel and type was 
                // changed to something else
                foreach (var secondary in channelDefinition.ParallelSecondary)
                {
                    if (secondary.IsBridge != channelDefinition.IsBridge)
                    {
                        recalculation = true;
                        break;
                    }
                }

                if (recalculation)
                {
                    channelDefinition.RemoveAllSecondary();
                }
            }
            else // secondary of primary
            {
                // Fetched by number from this wiring, so the primary must still be stored under
                // that number.
                var primaryDefinition = this.Get(channelDefinition.ParallelPrimary.ChannelNumber);

                // Check if primary and secondary are of same type
                if (primaryDefinition.IsBridge != channelDefinition.IsBridge)
                {
                    this.UnsetParallel(primaryDefinition.ChannelNumber, channelDefinition.ChannelNumber);
                }
            }
        }

        /// <summary>
        /// Links without validation; CanSetParallel tells whether the link is allowed.
        /// </summary>
        public void SetParallel(int primaryChannelNumber, int secondaryChannelNumber)
        {
            var primaryLoadDef = this.Get(primaryChannelNumber);
            var secondaryLoadDef = this.Get(secondaryChannelNumber);
            primaryLoadDef.AddSecondary(secondaryLoadDef);
        }

        /// <summary>
        /// True only when both sides of the link agree: the secondary points to the primary and the
        /// primary lists the secondary.
        /// </summary>
        public bool CanUnsetParallel(int primaryChannelNumber, int secondaryChannelNumber)
        {
            if (primaryChannelNumber == secondaryChannelNumber)
            {
                return false;
            }

            if (!this.channelDefinitionDictionary.IsExisting(primaryChannelNumber) ||
                !this.channelDefinitionDictionary.IsExisting(secondaryChannelNumber))
            {
                return false;
            }

            var primaryLoadDef = this.channelDefinitionDictionary[primaryChannelNumber];
            var secondaryLoadDef = this.channelDefinitionDictionary[secondaryChannelNumber];

            return secondaryLoadDef.ParallelPrimary == primaryLoadDef && primaryLoadDef.ParallelSecondary.Contains(secondaryLoadDef);
        }

        public void UnsetParallel(int primaryChannelNumber, int secondaryChannelNumber)
        {
            var primaryLoadDef = this.Get(primaryChannelNumber);
            var secondaryLoadDef = this.Get(secondaryChannelNumber);
            primaryLoadDef.RemoveSecondary(secondaryLoadDef);
        }

        /// <summary>
        /// Clearing every primary's secondaries unlinks each secondary attached to a primary.
        /// </summary>
        public void UnsetParallelAll()
        {
            foreach (var channelDefinition in this.ChannelDefinitions)
            {
                channelDefinition.RemoveAllSecondary();
            }
        }

        /// <summary>
        /// With a value above zero, every channel except channel 1 becomes a secondary of channel
        /// 1; with zero or less, all links are removed. For example, 4 channels and value 2 make 2,
        /// 3 and 4 secondaries of 1. Beyond the test against zero, the value is only stored.
        /// </summary>
        public void SetParallelProducts(int parallelProducts)
        {
            if (ParallelProducts == parallelProducts)
            {
                return;
            }

            // Sanity Check
            if (channelDefinitionDictionary.Count < 0)
            {
                return;
            }                

            bool skipFirst = true;

            // AllChannelDefinitions is a sorted copy, so relinking inside the loop does not
            // disturb the iteration, and channel 1 comes first.
            foreach (var channelDef in this.AllChannelDefinitions)
            {
                // Each channel is cleared first, which also drops the links of any earlier
                // grouping.
                channelDef.RemoveAllSecondary();

                if (!skipFirst && parallelProducts > 0)
                {
                    this.SetParallel(channelDefinitionDictionary[1].ChannelNumber, channelDef.ChannelNumber);
                }
                else
                {
                    skipFirst = false;
                }
            }

            this.ParallelProducts = parallelProducts;
        }

        /// <summary>
        /// Distinct topology values assigned to active primaries; secondaries are not included.
        /// </summary>
        public ISet<Topology> GetAllAssignedTopologies()
        {
            return  new HashSet<Topology>(
                    this.ActiveChannelDefinitions.Select(x => x.AssignedTopology.Topology).Distinct().ToList());
        }

        #region Overrides of Object

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return string.Format("{0} (channels = {1})", this.FriendlyName, this.ChannelDefinitionCount);
        }

        #endregion
    }
}
