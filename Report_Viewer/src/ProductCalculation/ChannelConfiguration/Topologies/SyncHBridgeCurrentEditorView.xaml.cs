/*
 * Code-behind for the H-bridge current editor view; the constructor only builds the layout
 * declared in its XAML through InitializeComponent.
 */
using DALRITRO.Core.WPF.Views;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    /// <summary>
    /// Interaction logic for SyncHBridgeCurrentEditorView.xaml
    /// </summary>
    public partial class SyncHBridgeCurrentEditorView : RightUserControlBase
    {
        public SyncHBridgeCurrentEditorView()
        {
            InitializeComponent();
        }
    }
}
