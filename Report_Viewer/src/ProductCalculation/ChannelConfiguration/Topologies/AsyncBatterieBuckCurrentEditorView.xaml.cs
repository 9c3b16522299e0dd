/*
 * Code-behind for a WPF view based on RightUserControlBase; its only work is loading the
 * XAML-defined layout through InitializeComponent when it is constructed.
 */
using DALRITRO.Core.WPF.Views;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    /// <summary>
    /// Interaction logic for AsyncBatterieBuckCurrentEditorView.xaml
    /// </summary>
    public partial class AsyncBatterieBuckCurrentEditorView : RightUserControlBase
    {
        #region Constructor

        public AsyncBatterieBuckCurrentEditorView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
