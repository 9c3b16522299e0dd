using System.Windows;
using System.Windows.Controls;

namespace Report_Viewer.Calculation
{
    public partial class CalcProjectDetailsView : UserControl
    {
        public CalcProjectDetailsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the shared "cmButton" context menu anchored at the clicked button. The resource
        /// must exist and be a ContextMenu, or the placement line fails.
        /// </summary>
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            var contextMenu = FindResource("cmButton") as ContextMenu;
            contextMenu.PlacementTarget = sender as Button;
            contextMenu.IsOpen = true;
        }

        private ListBox _channelList;

        /// <summary>
        /// Hands the user's channel choice to SelectedCalcProduct; nothing is read back into the
        /// channel lists. Only the list of the last choice keeps a selection, so a channel chosen
        /// before can be chosen again.
        /// </summary>
        private void Channels_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
                return;
            if (_channelList != null && _channelList != sender)
                _channelList.SelectedItem = null;
            _channelList = (ListBox)sender;
            ((CalcProjectDetailsViewModel)DataContext).SelectedCalcProduct = (ChannelListItemViewModel)e.AddedItems[0];
        }
    }
}
