/*
 * Models one channel of an SCP with its curve points, timing values and links to other channels. A
 * channel may have a master channel that lists it in ParallelSecondary. It may also have a master
 * SCP channel that lists it in SharedCurrentPathChannels, and in that case it takes that master's
 * curve. ScenarioDTO rebuilds both lists from these back references. Duration combines StartDelay,
 * the last point of the active curve and the mode of the attached CalculationDTO.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class SCPChannelDTO
    {
        /// <summary>
        /// Takes the master SCP channel's own ItCurve, not its ActiveItCurve, so only one level is
        /// followed. Each call returns a new sorted list, so changing the result leaves the stored
        /// curve untouched.
        /// </summary>
        public List<ItCurveValueDTO> ActiveItCurve
        {
            get
            {
                if (this.MasterSCPChannel != null)
                {
                    return this.MasterSCPChannel.ItCurve.OrderBy(x => x.OrderIndex).ToList();
                }

                return this.ItCurve.OrderBy(x => x.OrderIndex).ToList();
            }
        }

        public string Id { get; set; }

        public string ChannelName { get; set; }

        public ChannelWiringType ChannelWiringType { get; set; }

        public int ChannelNumber { get; set; }

        /// <summary>
        /// Joins the channel name and the product name with one space, so "CH1" and "P" give "CH1
        /// P".
        /// </summary>
        public string Identifier
        {
            get { return this.ChannelName + " " + this.ProductInfo.Name; }
        }

        public int Repetition { get; set; }

        public int ExtendTime { get; set; }

        public double Pause { get; set; }

        public double Duration
        {
            get { return this.CalculateDuration(); }
        }

        public double StartDelay { get; set; }

        /// <summary>
        /// Gives an empty string when no load list item is assigned or when its Alias is null.
        /// </summary>
        public string Alias
        {
            get { return this.AssignedLoadlistItem?.Alias ?? string.Empty; }
        }

        public bool IsActive { get; set; } = true;

        public SCPChannelDTO MasterSCPChannel { get; set; }

        public ProductInfo ProductInfo { get; set; }

        public ProductInfo PhysicalProductInfo { get; set; }

        public LoadlistItemDetailDTO AssignedLoadlistItem { get; set; }

        public bool IsSubProductChannel
        {
            get { return this.OriginalChannelInformation != null; }
        }

        public int SubProductPhysicalNumber { get; set; }

        public bool IsInvalid { get; set; }

        public ProductChannelInformationDTO OriginalChannelInformation { get; set; }

        public BridgeTypes SelectedBridgeType { get; set; }

        public List<ItCurveValueDTO> ItCurve { get; set; } = new List<ItCurveValueDTO>();

        public List<SCPChannelDTO> ParallelSecondary { get; set; } = new List<SCPChannelDTO>();

        public List<SCPChannelDTO> SharedCurrentPathChannels { get; set; } = new List<SCPChannelDTO>();

        public SCPChannelDTO MasterChannel { get;  set; }

        public CalculationDTO CalculationDTO { get; set; }

        /// <summary>
        /// Counts as master in the parallel sense only, so a channel linked as a shared current
        /// path secondary is still a master while MasterChannel is null.
        /// </summary>
        public bool IsMaster
        {
            get { return this.MasterChannel == null; }
        }

        public bool IsBridge
        {
            get
            {
                // HalfBridge, CascadedBridge and FullBridge count as bridges. Every other
                // wiring type does not.
                if (this.ChannelWiringType == ChannelWiringType.HalfBridge || this.ChannelWiringType == ChannelWiringType.CascadedBridge ||
                    this.ChannelWiringType == ChannelWiringType.FullBridge)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Sets the back reference as well as the list entry, so the added channel's ActiveItCurve
        /// then follows this channel's curve.
        /// </summary>
        public void AddSharedCurrentPathChannel(SCPChannelDTO channel)
        {
            this.SharedCurrentPathChannels.Add(channel);
            channel.MasterSCPChannel = this;
        }

        /// <summary>
        /// List.Remove matches by Object.Equals, which this class does not override, so the same
        /// instance must be passed. The back reference is cleared even when the channel was not in
        /// the list.
        /// </summary>
        public void RemoveSharedCurrentPathChannel(SCPChannelDTO channel)
        {
            this.SharedCurrentPathChannels.Remove(channel);
            channel.MasterSCPChannel = null;
        }

        /// <summary>
        /// Two channels match when their channel numbers and ProductInfo match, and all other
        /// fields and links are ignored. This overload leaves Object.Equals unchanged.
        /// </summary>
        public bool Equals(SCPChannelDTO channel)
        {
            if (this.ChannelNumber != channel.ChannelNumber)
            {
                return false;
            }

            return this.ProductInfo.Equals(channel.ProductInfo);
        }

        public bool IsChannelInvalid()
        {
            if (this.IsInvalid)
            {
                return true;
            }

            // Parallel secondaries are checked only for their own flag, while shared current path
            // channels are checked recursively, including their own links.
            foreach (var parallelSecondary in this.ParallelSecondary)
            {
                if (parallelSecondary.IsInvalid)
                {
                    return true;
                }
            }

            foreach (var sharedChannel in this.SharedCurrentPathChannels)
            {
                if (sharedChannel.IsChannelInvalid())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Example: StartDelay 10, last curve point at 100 ms, Pause 50 and Repetition 2 give
        /// 10+100+(100+50)*2 = 410 in Repeat mode. With ExtendTime 20 the Extend result is 130.
        /// With no CalculationDTO it is 110.
        /// </summary>
        private double CalculateDuration()
        {
            double duration = this.StartDelay;

            // Takes the last point by OrderIndex, and with no points the curve adds 0 ms.
            var lastItCurveValue = this.ActiveItCurve.LastOrDefault();
            var milliSeconds = 0d;

            if (lastItCurveValue != null)
            {
                milliSeconds = lastItCurveValue.AbsoluteMilliSeconds;
            }

            duration += milliSeconds;

            // With no CalculationDTO, or with any other mode, only the delay and the curve length
            // count. In Repeat mode a Repetition of 0 adds nothing.
            if (this.CalculationDTO?.SimulationMode == SimulationMode.Repeat)
            {
                duration += (milliSeconds + this.Pause) * this.Repetition;
            }
            else if (this.CalculationDTO?.SimulationMode == SimulationMode.Extend)
            {
                duration += this.ExtendTime;
            }

            return duration;
        }
    }
}
