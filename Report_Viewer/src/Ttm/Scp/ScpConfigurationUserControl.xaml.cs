/*
 * Code-behind for the SCP configuration view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation.Ttm.Scp
{
    public partial class ScpConfigurationUserControl : UserControl
    {
        public ScpConfigurationUserControl() {
            InitializeComponent();
        }
    }
}
