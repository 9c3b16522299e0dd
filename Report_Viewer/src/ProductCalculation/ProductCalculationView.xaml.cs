/*
 * Code-behind for the product calculation view; its only job is to load the XAML markup.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation.ProductCalculation
{
    /// <summary>
    /// Product calculation view
    /// </summary>
    public partial class ProductCalculationView : UserControl
    {
        public ProductCalculationView()
        {
            InitializeComponent();
        }
    }
}
