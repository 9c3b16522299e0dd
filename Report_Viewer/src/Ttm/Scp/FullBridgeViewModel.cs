/*
 * Exposes the active flag, bridge type, start delay and identifier of one channel definition for
 * editing. Setters write into the definition before raising their change notification, so the
 * definition returned by ChannelDTO already holds every edit. The class is internal, so only code
 * in its own assembly can create it.
 */
using System.Collections.Generic;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Ttm.Scp
{
    internal class FullBridgeViewModel : WorkspaceViewModel
    {
        private readonly SCPChannelDTO _channelDefinition;

        public FullBridgeViewModel(SCPChannelDTO channelDefinition)
        {
            _channelDefinition = channelDefinition;
        }

        public bool IsActive
        {
            get { return _channelDefinition.IsActive; }
            set
            {
                _channelDefinition.IsActive = value;
                OnPropertyChanged("IsActive");
            }
        }

        public BridgeTypes SelectedBridgeType
        {
            get => _channelDefinition.SelectedBridgeType;
            set
            {
                _channelDefinition.SelectedBridgeType = value;
                OnPropertyChanged("SelectedBridgeType");
            }
        }

        /// <summary>
        /// A new list with Bipolar then Monopolar is built on every read.
        /// </summary>
        public IList<BridgeTypes> BridgeTypes => new List<BridgeTypes> { DALRITRO.BRIRARA.EasyAPE.Common.Enums.BridgeTypes.Bipolar, DALRITRO.BRIRARA.EasyAPE.Common.Enums.BridgeTypes.Monopolar };

        /// <summary>
        /// Read from the definition on each access.
        /// </summary>
        public string ChannelIdentifier => _channelDefinition.Identifier;

        public double StartDelay
        {
            get => _channelDefinition.StartDelay;
            set
            {
                _channelDefinition.StartDelay = value;
                OnPropertyChanged("StartDelay");
            }
        }

        /// <summary>
        /// The same object the setters modify, not a copy made by this class.
        /// </summary>
        public SCPChannelDTO ChannelDTO => _channelDefinition;
    }
}
