/*
 * Builds a chart-ready view of one channel's current-versus-time curve. The constructor copies the
 * curve points into an observable list, takes their largest Ampere value as an axis bound, and
 * snapshots the channel's product, naming and master references. Bridge and sub-product flags are
 * instead read live from the wrapped channel on each get. The values copied in the constructor
 * stay fixed unless their setters are called. WiringInformation turns the master references into a
 * bracketed label saying which channel, if any, this one is wired to.
 */
using System.Linq;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Report_Viewer.Calculation.Ttm
{
    public class ScenarioItCurveChartViewModel : WorkspaceViewModel
    {
        private ObservableCollection<ScenarioItCurveItemDTO> _itCurveDataList;

        public ScenarioItCurveChartViewModel(ItCurveChannelDTO itCurveChannel) : base()
        {
            ITCurveDataList = new ObservableCollection<ScenarioItCurveItemDTO>(itCurveChannel.ItCurve);
            // Max throws on an empty sequence, so the channel must carry at least one curve point;
            // for amperes 2, 10 and 6, MaxAmpere is 10.
            MaxAmpere = itCurveChannel.ItCurve.Select(x => x.Ampere).Max();
            ProductInfo = itCurveChannel.Channel.ProductInfo;
            ChannelNumber = itCurveChannel.Channel.ChannelNumber;
            ChannelName = itCurveChannel.Channel.ChannelName;
            CalculationDTO = itCurveChannel.Channel.CalculationDTO;
            PhysicalProductInfo = itCurveChannel.Channel.PhysicalProductInfo;
            ParallelMaster = itCurveChannel.Channel.MasterChannel;
            ScpMaster = itCurveChannel.Channel.MasterSCPChannel;
            ItCurveChannel = itCurveChannel;
        }

        public ItCurveChannelDTO ItCurveChannel { get; }

        /// <summary>
        /// Every pass-through property below reads through this, so each one reports the current
        /// state of the channel held by ItCurveChannel.
        /// </summary>
        private SCPChannelDTO channelDTO { get { return ItCurveChannel.Channel; } }

        public bool IsBridge
        {
            get
            {
                return channelDTO.IsBridge;
            }
        }

        public BridgeTypes BridgeType
        {
            get { return channelDTO.SelectedBridgeType; }
        }

        public bool IsSubProduct
        {
            get
            {
                return channelDTO.IsSubProductChannel;
            }
        }

        public int SubProductPhysicalNumber
        {
            get
            {
                return channelDTO.SubProductPhysicalNumber;
            }
        }

        public ProductChannelInformationDTO ChannelNumberOrigin
        {
            get
            {
                return channelDTO.OriginalChannelInformation;
            }
        }

        /// <summary>
        /// The channel's parallel master; null for a master channel.
        /// </summary>
        public SCPChannelDTO ParallelMaster { get; private set; }

        public IEnumerable<SCPChannelDTO> Secondaries { get; private set; }

        public SCPChannelDTO ScpMaster { get; private set; }

        public IEnumerable<SCPChannelDTO> ScpSecondaries { get; private set; }

        public ObservableCollection<ScenarioItCurveItemDTO> ITCurveDataList
        {
            get { return _itCurveDataList; }
            set
            {
                _itCurveDataList = value;
                OnPropertyChanged(nameof(ITCurveDataList));
            }
        }

        public CalculationDTO CalculationDTO { get; }

        public ProductInfo ProductInfo { get; }

        public ProductInfo PhysicalProductInfo { get; private set; }

        public string ProductName => ProductInfo.Name;

        public string ProductId => ProductInfo.Id;

        public int ChannelNumber { get; set; }

        public string ChannelName { get; set; }

        /// <summary>
        /// Recomputed on each read, and nothing raises a change notification for it, so it reflects
        /// the master references set in the constructor.
        /// </summary>
        public string WiringInformation => GetWiringInformation();
        
        public string GetWiringInformation()
        {
            // The parallel master takes precedence over the SCP master. When ParallelMaster is set
            // but its wiring type is none of the three checked here, the method returns an empty
            // string without looking at ScpMaster.
            if (ParallelMaster != null)
            {
                if (ParallelMaster.ChannelWiringType == ChannelWiringType.Parallel)
                {
                    // For a master wired as Parallel with channel number 3, this yields "[Parallel
                    // Channel of Channel 3]".
                    return $"[Parallel Channel of Channel {ParallelMaster.ChannelNumber}]";
                }

                if (ParallelMaster.ChannelWiringType == ChannelWiringType.CascadedBridge)
                {
                    return $"[Cascaded Bridge of Channel {ParallelMaster.ChannelNumber}]";
                }

                if (ParallelMaster.ChannelWiringType == ChannelWiringType.FullBridge)
                {
                    return $"[Full Bridge of Channel {ParallelMaster.ChannelNumber}]";
                }
            }
            else if (ScpMaster != null)
            {
                // Reads ScpMaster.ProductInfo.Name, so an SCP master must carry product info for
                // this label to be built.
                return $"[Shared Current Path of Channel {ScpMaster.ChannelNumber} in Product {ScpMaster.ProductInfo.Name}]";
            }

            return string.Empty;
        }

        public double MaxAmpere { get; set; }
    }
}
