/*
 * Code-behind for the cascaded bridge user control; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation.Ttm.Scp
{
    /// <summary>
    /// Interaction logic for CascadedBridgeUserControl.xaml
    /// </summary>
    public partial class CascadedBridgeUserControl : UserControl
    {
        public CascadedBridgeUserControl()
        {
            InitializeComponent();
        }
    }
}
