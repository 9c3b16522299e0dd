/*
 * Code-behind for the channel manager user control; it only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelManager
{
    /// <summary>
    /// Interaction logic for ChannelManagerView.xaml
    /// </summary>
    public partial class ChannelManagerView : UserControl
    {
        public ChannelManagerView()
        {
            InitializeComponent();
        }
    }
}
