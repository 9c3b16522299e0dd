/*
 * Holds the list of channel entries shown by the channel manager and is always read-only. The
 * constructor keeps only the entries whose IsSecondaryVisibilityInverted is Visible, a value
 * derived from the negated IsSecondary flag. Replacing the whole collection raises a change
 * notification so bindings rebind.
 */
using Microsoft.Practices.Prism.Events;
using DALDAREL.Gui.WPF.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelManager
{
    public class ChannelManagerViewModel : WorkspaceViewModel
    {
        private readonly IEventAggregator eventAggregator;

        private ObservableCollection<ChannelDefinitionManagerViewModel> channelDefinitions;

        public ChannelManagerViewModel(
            IEventAggregator eventAggregator,
            List<ChannelDefinitionManagerViewModel> channelDefinitions)
        {
            // Every instance is read-only; nothing here switches it back.
            IsReadOnly = true;
            // The filter runs once. The ObservableCollection copies the filtered items, so later
            // changes to the passed list do not appear here.
            ChannelDefinitions = new ObservableCollection<ChannelDefinitionManagerViewModel>(
                channelDefinitions.Where(x => x.IsSecondaryVisibilityInverted == Visibility.Visible));
            this.eventAggregator = eventAggregator;
        }

        public int ParallelProducts { get; set; }

        public ObservableCollection<ChannelDefinitionManagerViewModel> ChannelDefinitions
        {
            get { return channelDefinitions; }
            set
            {
                // Only replacing the whole collection is reported here; adding or removing items
                // is reported by the ObservableCollection itself.
                channelDefinitions = value;
                OnPropertyChanged(nameof(ChannelDefinitions));
            }
        }

        public void Unsubscribe()
        {
            // Needed for ModalView
        }
    }
}
