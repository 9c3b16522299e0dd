/*
 * Declares the view class for the SyncHBridge voltage topology editor, derived from
 * DefaultTopologyEditorView. Its only code, the constructor, calls InitializeComponent, which
 * builds the content declared in the matching XAML.
 */
namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
    using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
    using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
    using DALRITRO.Core.WPF.Views;
    using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
    using DALDAREL.Gui.WPF.Dialogs;
    using DALRITRO.BRIRARA.EasyAPE.Resources.Languages;
    
    
    public partial class SyncHBridgeVoltageTopologyEditorView : DefaultTopologyEditorView {
		public SyncHBridgeVoltageTopologyEditorView() {
            this.InitializeComponent();
        }
    }
}
