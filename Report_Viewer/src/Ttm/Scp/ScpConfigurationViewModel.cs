/*
 * Builds a tree of channel view models from an SCP DTO for display. Each top-level DTO channel
 * becomes a standard or bridge master, with its parallel secondaries attached as ParallelChannels.
 * Its shared-current-path channels are built recursively and then linked back to the master. The
 * result is exposed as an observable Channels collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DALDAREL.Gui.WPF.ViewModels;
using Microsoft.Practices.Prism.Events;
using DALRITRO.BRIRARA.EasyAPE.QueryServices;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace Report_Viewer.Calculation.Ttm.Scp
{

    public class ScpConfigurationViewModel : WorkspaceViewModel
    {
        private SCPDTO _scpDTO;
        public ScpConfigurationViewModel(SCPDTO scpDTO) {
            _scpDTO = scpDTO;
            _scpDTO = scpDTO;
            Name = scpDTO.Name;

            // The whole tree is built once here; Channels reflects later DTO changes only if the
            // collection is replaced.
            Channels = new ObservableCollection<AbstractChannelViewModel>(AssignChannelsToScp(scpDTO.Channels));
        }

        /// <summary>
        /// Example: a Channel DTO with two parallel secondaries and one shared-path child yields
        /// one ChannelViewModel with two ParallelChannelViewModels. Its SharedCurrentPaths then
        /// holds one child whose master is set to it.
        /// </summary>
        private List<AbstractChannelViewModel> AssignChannelsToScp(IList<SCPChannelDTO> scpChannels) {
            var list = new List<AbstractChannelViewModel>();
            foreach (var channelDTO in scpChannels)
            {
                IList<AbstractChannelViewModel> baseChannels = new List<AbstractChannelViewModel>();
                if (channelDTO.SharedCurrentPathChannels.Any())
                {
                    // Recursion handles shared current paths nested inside shared current paths
                    baseChannels = AssignChannelsToScp(channelDTO.SharedCurrentPathChannels);
                }

                AbstractChannelViewModel master = null;

                switch (channelDTO.ChannelWiringType)
                {
                    case ChannelWiringType.Channel:
                        {
                            var standardChannel = new ChannelViewModel(channelDTO);
                            // Removals go to this copy, so the ParallelSecondary list being
                            // enumerated is never modified during the loop.
                            var parallelChannelDtoList = channelDTO.ParallelSecondary.ToList();
                            foreach (var parallelChannelDTO in channelDTO.ParallelSecondary)
                            {
                                // This matches on channel number and ProductInfo, so it finds the
                                // first entry with the same identity, not necessarily the same
                                // object.
                                var parallelChannelDtoForRemove =
                                    parallelChannelDtoList.FirstOrDefault(x => x.ChannelNumber == parallelChannelDTO.ChannelNumber && x.ProductInfo.Equals(parallelChannelDTO.ProductInfo));
                                var parallelChannel = new ParallelChannelViewModel(parallelChannelDTO);
                                parallelChannelDtoList.Remove(parallelChannelDtoForRemove);
                                standardChannel.ParallelChannels.Add(parallelChannel);
                            }
                            master = standardChannel;
                            break;
                        }
                    case ChannelWiringType.HalfBridge:
                    case ChannelWiringType.FullBridge:
                    case ChannelWiringType.CascadedBridge:
                        {
                            var bridgeChannel = new BridgeViewModel(channelDTO);
                            var parallelChannelDtoList = channelDTO.ParallelSecondary.ToList();
                            foreach (var parallelChannelDTO in channelDTO.ParallelSecondary)
                            {
                                var parallelChannelDtoForRemove =
                                    parallelChannelDtoList.FirstOrDefault(x => x.ChannelNumber == parallelChannelDTO.ChannelNumber && x.ProductInfo.Equals(parallelChannelDTO.ProductInfo));
                                // Only cascaded and full bridge secondaries get view models here;
                                // a secondary of any other wiring type is skipped.
                                if (parallelChannelDTO.ChannelWiringType == ChannelWiringType.CascadedBridge)
                                {
                                    var parallelChannel = new CascadedBridgeViewModel(parallelChannelDTO);
                                    parallelChannelDtoList.Remove(parallelChannelDtoForRemove);
                                    bridgeChannel.ParallelChannels.Add(parallelChannel);
                                }
                                else if (parallelChannelDTO.ChannelWiringType == ChannelWiringType.FullBridge)
                                {
                                    var parallelChannel = new FullBridgeViewModel(parallelChannelDTO);
                                    parallelChannelDtoList.Remove(parallelChannelDtoForRemove);
                                    bridgeChannel.ParallelChannels.Add(parallelChannel);
                                }
                            }
                            master = bridgeChannel;
                            break;
                        }
                }

                // Children are linked to the master before the null check, so an unsupported
                // wiring type still passes null to SetMaster before the exception is thrown.
                foreach (var channel in baseChannels)
                {
                    channel.SetMaster(master);
                }

                // Any wiring type other than the four listed leaves master null, and the exception
                // abandons building the whole configuration.
                if (master == null)
                {
                    throw new System.Exception("Channel was not a standard or a bridge");
                }

                // Children are also stored on the master, so the relation can be followed both
                // from master to child and from child to master.
                master.SharedCurrentPaths = new ObservableCollection<AbstractChannelViewModel>(baseChannels);

                list.Add(master);
            }
            return list;
        }

        public string Name { get; set; }

        private ObservableCollection<AbstractChannelViewModel> _channels;

        public ObservableCollection<AbstractChannelViewModel> Channels
        {
            get { return _channels; }
            set
            {
                _channels = value;
                OnPropertyChanged("Channels");
            }
        }

        /// <summary>
        /// Offers a single "Actions" group with one Close button bound to CloseCommand.
        /// </summary>
        public override List<ButtonGroupViewModel> GetButtonGroups() {
            return new List<ButtonGroupViewModel>
            {
                new ButtonGroupViewModel("Actions",
                    new List<ButtonViewModel>
                    {
                        new ButtonViewModel(CloseCommand, "/Report-Viewer;component/Resources/Delete32.png", "Close")
                    }),
            };
        }
    }
}
