/*
 * Code-behind for the simulation list view; it only loads the control's XAML layout.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation.ProductCalculation
{
    /// <summary>
    /// Interaction logic for TTMSimulationListView.xaml
    /// </summary>
    public partial class TTMSimulationListView : UserControl
    {
        public TTMSimulationListView()
        {
            InitializeComponent();
        }
    }
}
