/*
 * Code-behind for the line chart view; it only loads its XAML and has no logic of its own.
 */
using System.Windows.Controls;
using Infragistics.Controls.Charts;
using Report_Viewer;

namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public partial class LineChartView : UserControl
    {
        public LineChartView()
        {
            InitializeComponent();
        }

    }
}
