/*
 * Code-behind for a RightUserControlBase view that only loads its XAML layout in its constructor.
 */
using System.Windows.Controls;
using DALRITRO.Core.WPF.Views;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    /// <summary>
    /// Interaction logic for VoltageRegulatorExternalTransistorEditorView.xaml
    /// </summary>
    public partial class VoltageRegulatorExternalTransistorEditorView : RightUserControlBase
    {
        public VoltageRegulatorExternalTransistorEditorView()
        {
            this.InitializeComponent();
        }
    }
}
