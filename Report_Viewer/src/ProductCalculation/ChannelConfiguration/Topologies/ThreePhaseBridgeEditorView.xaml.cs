using DALRITRO.Core.WPF.Views;
using System.Windows.Controls;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
  /// <summary>
  /// Defines the <see cref="ThreePhaseBridgeEditorView" />.
  /// </summary>
  public partial class ThreePhaseBridgeEditorView : RightUserControlBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ThreePhaseBridgeEditorView"/> class.
    /// </summary>
    public ThreePhaseBridgeEditorView()
    {
      // Code-behind only loads the XAML; the editing logic is in ThreePhaseBridgeEditorViewModel.
      this.InitializeComponent();
    }
  }
}
