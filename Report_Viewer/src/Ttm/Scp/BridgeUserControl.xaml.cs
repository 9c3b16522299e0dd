/*
 * Code-behind for a user control that only loads its markup.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation.Ttm.Scp
{
    public partial class BridgeUserControl : UserControl
    {
        public BridgeUserControl()
        {
            InitializeComponent();
        }
    }
}
