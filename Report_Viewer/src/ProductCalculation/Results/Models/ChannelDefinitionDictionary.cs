/*
 * Stores channel definitions keyed by their 1-based channel number and keeps the keys contiguous,
 * so a number is valid exactly when it lies in 1..Count. Building from a list checks that the
 * given numbers already form that range. Add appends at Count + 1, Remove renumbers the remaining
 * channels, and Cut drops the tail. The indexer setter and Add write the key into
 * ChannelDefinition.ChannelNumber, so each stored definition carries its own key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    [System.Serializable]
    public class ChannelDefinitionDictionary
    {
        // Imposes the absolute order of the channels
        private readonly Dictionary<int, ChannelDefinition> channelDefinitions = new Dictionary<int, ChannelDefinition>();

        public ChannelDefinitionDictionary()
        {
        }

        /// <summary>
        /// Requires the numbers of n definitions to be exactly 1..n in any order;
        /// CheckChannelNumbers throws before anything is stored, so no instance is built from an
        /// inconsistent list.
        /// </summary>
        public ChannelDefinitionDictionary(IEnumerable<ChannelDefinition> channelDefinitions)
        {
            // Materialised once because the sequence is read both by the check and by the loop
            // below.
            var channelDefinitionList = channelDefinitions.ToList();

            // sanity check
            this.CheckChannelNumbers(channelDefinitionList);

            foreach (var channelDefinition in channelDefinitionList)
            {
                // Keyed by the definition's own number; the check has already ruled out gaps and
                // duplicates.
                this.channelDefinitions[channelDefinition.ChannelNumber] = channelDefinition;
            }
        }

        /// <summary>
        /// Gets the channel definitions. Ordered by channel number.
        /// </summary>
        public IEnumerable<ChannelDefinition> ChannelDefinitions
        {
            get
            {
                // Returns a sorted copy, so callers may relink channels or change the dictionary
                // while iterating it.
                return this.channelDefinitions
                    .OrderBy(x => x.Key)
                    .Select(x => x.Value)
                    .ToList();
            }
        }

        public int Count
        {
            get
            {
                return this.channelDefinitions.Count;
            }
        }

        /// <summary>
        /// Gets or sets the channel definition based on the channel number. Starting at 1.
        /// </summary>
        public ChannelDefinition this[int channelNumber]
        {
            get
            {
                this.AssertIsExistingChannelNumber(channelNumber);
                return this.channelDefinitions[channelNumber];
            }

            // Only replaces an existing number and cannot grow the dictionary; the new definition
            // is stamped with the number, and the replaced one keeps its old number.
            set 
            {
                this.AssertIsExistingChannelNumber(channelNumber);
                this.channelDefinitions[channelNumber] = value;
                value.ChannelNumber = channelNumber;
            }
        }

        private void CheckChannelNumbers(List<ChannelDefinition> channelDefinitions)
        {
            var existingChannelNumbers = channelDefinitions.Select(x => x.ChannelNumber).ToList();
            // Every number in 1..n must appear, which for n definitions also rules out duplicates
            // and out-of-range numbers: {1, 1, 2} and {1, 2, 5} both report 3 as missing.
            var nonExistingChannelNumbers = Enumerable.Range(1, channelDefinitions.Count()).Except(existingChannelNumbers).ToList();
            if (nonExistingChannelNumbers.Count > 0)
            {
                var given = string.Join(", ", existingChannelNumbers);
                var missing = string.Join(", ", nonExistingChannelNumbers);

                throw new ArgumentException("Cannot create ChannelWiring. Given ChannelDefinitions are not consistent. The given channel numbers are: {"
                      + given + "}. Missing numbers are: {" + missing + "}");
            }

        }

        /// <summary>
        /// Appends at the next number, Count + 1, and overwrites the definition's ChannelNumber;
        /// the same instance cannot go in twice, since one object under two keys could hold only
        /// one number.
        /// </summary>
        public void Add(ChannelDefinition channelDefinition)
        {
            foreach (var existingChannel in channelDefinitions.Values)
            {
                // Reference comparison, because ChannelDefinition does not overload equality; an
                // equal but distinct instance is accepted.
                if (channelDefinition == existingChannel)
                {
                    throw new ArgumentException(
                        string.Format(
                            "The given ChannelDefinition instance with ChannelNumber {0} already exists. " +
                            "Cannot add because ChannelNumber would be inconsistent.",
                        existingChannel.ChannelNumber));
                }
            }

            var newChannelNumber = this.channelDefinitions.Count + 1;
            channelDefinition.ChannelNumber = newChannelNumber;
            this.channelDefinitions.Add(newChannelNumber, channelDefinition);
        }

        public void Add(IEnumerable<ChannelDefinition> channelDefinitions)
        {
            foreach (var channelDefinition in channelDefinitions)
            {
                this.Add(channelDefinition);
            }
        }

        /// <summary>
        /// Removes one channel and closes the gap by renumbering: with channels 1..4, removing 2
        /// turns the old 3 and 4 into 2 and 3. Parallel links between definitions are not touched
        /// here.
        /// </summary>
        public void Remove(int channelNumber)
        {
            this.AssertIsExistingChannelNumber(channelNumber);

            var remainingChannelDefinitions = 
                this.channelDefinitions.Values
                    .Where(x => x.ChannelNumber != channelNumber)
                    .OrderBy(x => x.ChannelNumber)
                    .ToList();

            // Cleared so that the re-adds below restart numbering at 1 while keeping the old
            // order.
            this.channelDefinitions.Clear();

            foreach (var channelDefinition in remainingChannelDefinitions)
            {
                this.Add(channelDefinition);
            }
        }

        /// <summary>
        /// Keeps channels 1..channelNumber and drops every higher number; with Count 5, Cut(3)
        /// removes 4 and 5, and the kept ones need no renumbering.
        /// </summary>
        public void Cut(int channelNumber)
        {
            this.AssertIsExistingChannelNumber(channelNumber);

            int count = this.channelDefinitions.Count;

            for (int i = channelNumber + 1; i <= count; i++)
            {
                this.channelDefinitions.Remove(i);
            }
        }

        public bool IsExisting(int channelNumber)
        {
            // A pure range test against Count, which holds only because the keys stay contiguous
            // from 1.
            return !(channelNumber < 1 || channelNumber > this.channelDefinitions.Count);
        }

        public override string ToString()
        {
            // Shows each key next to the number stored in its definition, so a mismatch becomes
            // visible.
            var channelNumbers = this.channelDefinitions
                .Select(x => x.Key + ": " + x.Value.ChannelNumber);

            string result =
                "ChannelDefinitions (" + this.channelDefinitions.Count + "): " + string.Join(", ", channelNumbers);

            return result;
        }

        private void AssertIsExistingChannelNumber(int channelNumber)
        {
            if (!this.IsExisting(channelNumber))
            {
                throw new ArgumentException(
                    string.Format(
                        "The channel definition with number {0} does not exist. Must be within number [1; {1}].", 
                        channelNumber, 
                        this.channelDefinitions.Count));
            }
        }
    }
}
