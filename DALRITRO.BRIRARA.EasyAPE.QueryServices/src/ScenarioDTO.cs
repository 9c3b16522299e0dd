/*
 * Describes a simulation scenario: its SCP instances, pause, counter, report flag, Zth scenario
 * and default sampling rate. MapSecondaries rebuilds the nesting of channels in each instance's
 * SCP type from the channels' back references. Afterwards the type's Channels list holds only
 * top-level channels, and secondaries sit under their masters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class ScenarioDTO
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public int Pause { get; set; }

        public int Counter { get; set; }

        public IList<SCPInstanceDTO> SCPs { get; set; }

        public bool IsAttachedToReport { get; set; }

        public string ZTHScenario { get; set; }

        public double DefaultSamplingRate { get; set; }

        /// <summary>
        /// SCPs has no default, so it must be set before this call. The same instance is returned
        /// for chaining, and an SCP type shared by several instances is processed once per
        /// instance.
        /// </summary>
        public ScenarioDTO MapSecondaries()
        {
            foreach (var availableScp in this.SCPs)
            {
                SetParallels(availableScp.Type);
            }

            return this;
        }

        private static void SetParallels(SCPDTO availableScp)
        {
            var secondaryIds = new List<string>();

            // Secondaries removed by an earlier pass, also those linked below another secondary,
            // are put back into Channels so they can be linked again.
            for (var i = 0; i < availableScp.Channels.Count; i++)
            {
                var channel = availableScp.Channels[i];
                // The loop rereads Count, so channels appended here are scanned in turn.
                foreach (var mappedSecondary in channel.ParallelSecondary.Concat(channel.SharedCurrentPathChannels).ToList())
                {
                    // Channels are compared by Id, so a secondary that is already present is not
                    // added twice.
                    if (availableScp.Channels.All(c => c.Id != mappedSecondary.Id))
                    {
                        availableScp.Channels.Add(mappedSecondary);
                    }
                }
            }

            // Remove all references to secondaries
            foreach (var channel in availableScp.Channels)
            {
                channel.ParallelSecondary.Clear();
                channel.SharedCurrentPathChannels.Clear();
            }

            // From here on, links come only from MasterChannel and MasterSCPChannel. When both are
            // set, MasterChannel wins and the channel joins only ParallelSecondary. A master Id
            // that is null or empty leaves the channel at the top level.
            foreach (var secondaryChannel in availableScp.Channels.Where(x => (!x.IsMaster) || (x.MasterSCPChannel != null)))
            {
                if (!string.IsNullOrEmpty(secondaryChannel?.MasterChannel?.Id))
                {
                    // Single throws unless exactly one channel has the master's Id, and the back
                    // reference is then pointed at that instance.
                    var masterChannel = availableScp.Channels.Single(x => x.Id == secondaryChannel.MasterChannel.Id);
                    masterChannel.ParallelSecondary.Add(secondaryChannel);
                    secondaryChannel.MasterChannel = masterChannel;

                    secondaryIds.Add(secondaryChannel.Id);
                }
                else if (!string.IsNullOrEmpty(secondaryChannel?.MasterSCPChannel?.Id))
                {
                    var masterChannel = availableScp.Channels.Single(x => x.Id == secondaryChannel.MasterSCPChannel.Id);
                    masterChannel.SharedCurrentPathChannels.Add(secondaryChannel);
                    secondaryChannel.MasterSCPChannel = masterChannel;

                    secondaryIds.Add(secondaryChannel.Id);
                }
            }

            // For example, channel A, channel B with MasterChannel A and channel C with
            // MasterSCPChannel A end as Channels [A]. B is then in A.ParallelSecondary and C is in
            // A.SharedCurrentPathChannels.
            foreach (var secondaryId in secondaryIds)
            {
                availableScp.Channels.Remove(availableScp.Channels.Single(x => x.Id == secondaryId));
            }
        }
    }
}
