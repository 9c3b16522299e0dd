/*
 * Code-behind for the calculation parameters view; it only loads the XAML-defined content.
 */
using System.Windows.Controls;
using DALDAREL.Gui.WPF.Views;

namespace Report_Viewer.Calculation.ProductCalculation
{
	/// <summary>
	/// Interaktionslogik für CalculationParametersView.xaml
	/// </summary>
	public partial class CalculationParametersView : UserControl
	{
		public CalculationParametersView()
		{
			InitializeComponent();
		}
	}
}
