/*
 * Code-behind for the grid control that shows calculation parameter values; besides loading its
 * layout, it only blocks cell editing.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Grids;
using DALDAREL.Gui.WPF.Views;


namespace Report_Viewer.Calculation.ProductCalculation.CalcParameterValueViewModels
{
    /// <summary>
    /// Interaction logic for EditCalcParameterValueUserControl.xaml
    /// </summary>
    public partial class EditCalcParameterValueUserControl : UserControl
    {
        public EditCalcParameterValueUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cancels every request to edit a cell, so the grid stays read-only whatever its columns
        /// allow.
        /// </summary>
        void xamGridObj_CellEnteringEditMode(object sender, BeginEditingCellEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
