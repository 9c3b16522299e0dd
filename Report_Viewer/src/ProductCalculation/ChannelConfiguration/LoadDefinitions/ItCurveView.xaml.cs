/*
 * Shows the curve editor and cancels every attempt to start editing a cell in its values grid, so
 * the grid stays display-only.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using DALRITRO.Core.WPF.Views;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    public partial class ItCurveView : RightUserControlBase
    {
        public ItCurveView()
        {
            InitializeComponent();

            DataChartValuesGrid.EditModeStarting += DataChartValuesGrid_EditModeStarting;
        }

        private void DataChartValuesGrid_EditModeStarting(object sender, EditModeStartingEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
