/*
 * Code-behind for the load profile chart view; it only loads its XAML.
 */
using System.Windows.Controls;
using Report_Viewer;

namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public partial class LoadProfileChartView : UserControl
    {
        public LoadProfileChartView()
        {
            InitializeComponent();
        }
    }
}
