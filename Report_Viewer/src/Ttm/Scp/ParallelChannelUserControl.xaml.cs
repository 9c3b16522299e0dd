/*
 * Code-behind for the parallel channel view; its constructor only loads the layout defined in
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Report_Viewer.Calculation.Ttm.Scp
{
    /// <summary>
    ///     Interaction logic for ParallelChannelUserControl.xaml
    /// </summary>
    public partial class ParallelChannelUserControl : UserControl
    {
        public ParallelChannelUserControl() {
            InitializeComponent();
        }
    }
}
