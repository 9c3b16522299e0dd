/*
 * Code-behind for the H-bridge voltage editor view; the constructor only builds the layout
 * declared in its XAML through InitializeComponent.
 */
using DALRITRO.Core.WPF.Views;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    /// <summary>
    /// Interaction logic for SyncHBridgeVoltageEditorView.xaml
    /// </summary>
    public partial class SyncHBridgeVoltageEditorView : RightUserControlBase
    {
        public SyncHBridgeVoltageEditorView()
        {
            InitializeComponent();
        }
    }
}
