/*
 * Wraps a parallel secondary channel DTO for binding. Getters read straight from the DTO, and
 * setters write into it, so edits change the shared DTO object itself. The
 * ScpConfigurationViewModel creates one of these for each parallel secondary of a standard
 * channel.
 */
using System.Windows;
using Report_Viewer.Calculation.Ttm.Scp;
using Report_Viewer.Calculation.ExtensionMethods;

using DALDAREL.Gui.WPF.ViewModels;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.Services;
using DALRITRO.BRIRARA.EasyAPE.QueryServices;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Plugins;

namespace Report_Viewer.Calculation.Ttm.Scp
{
    public class ParallelChannelViewModel : WorkspaceViewModel
    {
        private readonly SCPChannelDTO _channelDefinition;

        public ParallelChannelViewModel(SCPChannelDTO channelDefinition) {
            _channelDefinition = channelDefinition;
        }

        public bool IsActive
        {
            get { return _channelDefinition.IsActive; }
            set
            {
                _channelDefinition.IsActive = value;
                // Raising the change notification after writing the DTO lets bound controls
                // re-read the new value.
                OnPropertyChanged("IsActive");
            }
        }

        /// <summary>
        /// This is a constant, so every parallel channel of this kind reports "STD".
        /// </summary>
        public string ChannelType { get { return "STD"; } }

        public string ChannelIdentifier
        {
            get { return _channelDefinition.Identifier; }
        }

        public SCPChannelDTO ChannelDTO
        {
            get { return _channelDefinition; }
        }
        public double StartDelay
        {
            get { return _channelDefinition.StartDelay; }
            set
            {
                _channelDefinition.StartDelay = value;
                OnPropertyChanged("StartDelay");
            }
        }

        /// <summary>
        /// Computed from IsInvalid on every read, with no stored value.
        /// </summary>
        public Visibility IsInvalidVisibility
        {
            get
            {
                return IsInvalid.BoolToVisibilityConverter();
            }
        }

        public bool IsInvalid
        {
            get { return _channelDefinition.IsInvalid; }
            private set { _channelDefinition.IsInvalid = value; }
        }

        public string InvalidityMessage { get; private set; }

        /// <summary>
        /// From this class, the invalid flag can only be set to true, through this method; the
        /// message is kept on the view model and not in the DTO.
        /// </summary>
        public void SetInvalid(string message)
        {
            IsInvalid = true;
            InvalidityMessage = message;
        }
    }

}
