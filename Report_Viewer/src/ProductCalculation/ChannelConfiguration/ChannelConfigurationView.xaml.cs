/*
 * Code-behind for a tabbed view that stops the user from switching tabs while its view model is
 * read-only. The constructor hooks the tab control's SelectionChanged event, and the handler puts
 * the selection back to the view model's InitialLoadlistItemIndex.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration
{
    /// <summary>
    /// Interaction logic for ChannelConfigurationView.xaml
    /// </summary>
    public partial class ChannelConfigurationView : UserControl
    {
        public ChannelConfigurationView()
        {
            InitializeComponent();
            this.TabControl.SelectionChanged += tabControl_SelectionChanged;
        }

        void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from nested selectors such as lists or combo boxes
            // inside a tab, so only changes raised by the tab control itself are reverted.
            if (e.OriginalSource == this.TabControl && ViewModel.IsReadOnly == true)
            {
                e.Handled = true;
                this.TabControl.SelectedIndex = ViewModel.InitialLoadlistItemIndex;
            }
        }

        private ChannelConfigurationViewModel ViewModel => this.DataContext as ChannelConfigurationViewModel;

    }
}
