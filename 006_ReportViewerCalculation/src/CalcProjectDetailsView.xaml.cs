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

        /// <summary>
        /// Hands the user's channel choice to SelectedCalcProduct; nothing is read back into the
        /// channel lists.
        /// </summary>
        private void Channels_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
                ((CalcProjectDetailsViewModel)DataContext).SelectedCalcProduct = (ChannelListItemViewModel)e.AddedItems[0];
        }
    }
}
