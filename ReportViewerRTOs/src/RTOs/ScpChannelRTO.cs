/*
 * Models one SCP channel: its name, number and products, assigned load list item, wiring and
 * bridge type, timing values, calculation settings and an it curve. Channels link to others
 * through MasterChannel, which decides IsMaster, and through MasterSCPChannel, whose curve
 * ActiveItCurve returns instead of the channel's own. Computed members carry no protobuf number,
 * so only the numbered members survive serialization. The numbers have gaps and must stay fixed
 * for stored data to read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class ScpChannelRTO
    {
        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public string ChannelName { get; set; }

        [ProtoMember(3)]
        public int ChannelNumber { get; set; }

        [ProtoMember(4)]
        public bool IsInvalid { get; set; }

        /// <summary>
        /// Joins channel name and product name with a space, so channel CH1 on product P gives "CH1
        /// P".
        /// </summary>
        public string Identifier => ChannelName + " " + ProductInfo.Name;
        
        [ProtoMember(6)]
        public ProductInfo ProductInfo { get; set; }

        [ProtoMember(7)]
        public ProductInfo PhysicalProductInfo { get; set; }

        [ProtoMember(8)]
        public LoadlistItemDetailRTO AssignedLoadlistItem { get; set; }
        
        /// <summary>
        /// DefaultValue(true) matches the initializer. protobuf-net can omit true on write, and the
        /// constructor's true stands when the field is absent on read.
        /// </summary>
        [ProtoMember(9)]
        [DefaultValue(true)]
        public bool IsActive { get; set; } = true;

        /// <summary>
        /// Derived only from whether OriginalChannelInformation is set.
        /// </summary>
        public bool IsSubProductChannel => OriginalChannelInformation != null;

        [ProtoMember(11)]
        public int SubProductPhysicalNumber { get; set; }

        [ProtoMember(12)]
        public ProductChannelInformationRTO OriginalChannelInformation { get; set; }

        [ProtoMember(13)]
        public BridgeTypes SelectedBridgeType { get; set; }

        [ProtoMember(14)]
        public List<ItCurveValueRTO> ItCurve { get; set; } = new List<ItCurveValueRTO>();

        /// <summary>
        /// /// if master is linked in scp channel we need to display sorted values of related scp channel.
        /// </summary>
        public List<ItCurveValueRTO> ActiveItCurve => MasterSCPChannel == null
            ?  ItCurve.OrderBy(x => x.OrderIndex).ToList()
            : MasterSCPChannel.ItCurve.OrderBy(x => x.OrderIndex).ToList();

        [ProtoMember(16)]
        public ChannelWiringType ChannelWiringType { get; set; }

        [ProtoMember(17)]
        public int Repetition { get; set; }

        [ProtoMember(18)]
        public int ExtendTime { get; set; }

        [ProtoMember(19)]
        public double Pause { get; set; }

        [ProtoMember(21)]
        public double StartDelay { get; set; } = 0;

        /// <summary>
        /// Falls back to an empty string when no load list item is assigned or its Alias is null.
        /// </summary>
        public string Alias => AssignedLoadlistItem?.Alias ?? string.Empty;


        /// <summary>
        /// if this channel item is an item which is actually childitem (RedirectChannel) of the the master channel
        /// 
        /// this property contains the sorted it curve of the Mmster item. 
        /// </summary>
        [ProtoMember(23)]
        public ScpChannelRTO MasterSCPChannel { get; set; }

        [ProtoMember(24)]
        public ScpChannelRTO MasterChannel { get; set; }

        [ProtoMember(25)]
        public CalculationRTO CalculationDTO { get; set; }

        /// <summary>
        /// A channel counts as master when MasterChannel is null; MasterSCPChannel is set
        /// independently and is not consulted here.
        /// </summary>
        public bool IsMaster => MasterChannel == null;

        /// <summary>
        /// True only for HalfBridge, CascadedBridge and FullBridge; every other wiring type gives
        /// false.
        /// </summary>
        public bool IsBridge
        {
            get
            {
                if (ChannelWiringType == ChannelWiringType.HalfBridge
                    || ChannelWiringType == ChannelWiringType.CascadedBridge
                    || ChannelWiringType == ChannelWiringType.FullBridge)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Has no ProtoMember, so it is not written, and after a protobuf read it is the empty list
        /// from the initializer.
        /// </summary>
        public List<ScpChannelRTO> ParallelSecondary { get; set; } = new List<ScpChannelRTO>();

        /// <summary>
        /// Like ParallelSecondary, it is in-memory only and comes back empty after deserialization.
        /// </summary>
        public List<ScpChannelRTO> SharedCurrentPathChannels { get; set; } = new List<ScpChannelRTO>();
    }
}
