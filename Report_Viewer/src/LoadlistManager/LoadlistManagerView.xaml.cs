/*
 * Code-behind for the loadlist manager view; it only builds the components defined in its XAML.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation.LoadlistManager
{
    public partial class LoadlistManagerView : UserControl
    {
        public LoadlistManagerView()
        {
            InitializeComponent();
        }
    }
}
