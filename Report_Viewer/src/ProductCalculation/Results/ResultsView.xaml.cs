using System.Windows;
using System.Windows.Controls;


namespace Report_Viewer.Calculation.ProductCalculation.Results {
	public partial class ResultsView : UserControl {
		public ResultsView() {
			InitializeComponent();
		}
		
		/// <summary>
		/// The links are reloaded before the menu opens so it reflects the product selected at that
		/// moment.
		/// </summary>
		private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
		{
			if (!ViewModel.CanLoadTinaLinks())
			{
				return;
			}
			
			ViewModel.LoadTinaLinks();
			
			var contextMenu = FindResource("CmButton") as ContextMenu;

			// The menu takes its DataContext from its placement target, so this assignment is what
			// binds it to this view model.
			contextMenu.PlacementTarget = sender as Button;
			contextMenu.IsOpen = true;
		}
		
		public ResultsViewModel ViewModel => (ResultsViewModel) DataContext;
	}
}
