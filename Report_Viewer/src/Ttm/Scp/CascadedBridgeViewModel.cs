/*
 * Exposes part of one channel definition for editing: the active flag, bridge type, start delay
 * and identifier. Each setter first writes to the definition and then raises its change
 * notification, so the definition holds every edit as soon as it is made.
 */
using System.Collections.Generic;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Ttm.Scp
{
    public class CascadedBridgeViewModel : WorkspaceViewModel
    {
        private readonly SCPChannelDTO _channelDefinition;

        public CascadedBridgeViewModel(SCPChannelDTO channelDefinition)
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
        /// Rebuilt on every read with the two choices, Bipolar then Monopolar.
        /// </summary>
        public IList<BridgeTypes> BridgeTypes => new List<BridgeTypes> { DALRITRO.BRIRARA.EasyAPE.Common.Enums.BridgeTypes.Bipolar, DALRITRO.BRIRARA.EasyAPE.Common.Enums.BridgeTypes.Monopolar };

        /// <summary>
        /// Read from the definition on each access, so it always matches the current Identifier.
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
        /// Returns the same definition object that the setters modify, so callers read the edited
        /// values.
        /// </summary>
        public SCPChannelDTO ChannelDTO => _channelDefinition;
    }
}
