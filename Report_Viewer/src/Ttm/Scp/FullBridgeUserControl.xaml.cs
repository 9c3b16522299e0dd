/*
 * Code-behind for the full bridge user control; its constructor only loads the markup.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation.Ttm.Scp
{
    /// <summary>
    /// Interaction logic for FullBridgeUserControl.xaml
    /// </summary>
    public partial class FullBridgeUserControl : UserControl
    {
        public FullBridgeUserControl()
        {
            InitializeComponent();
        }
    }
}
