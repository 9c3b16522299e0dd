/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
  /// <summary>
  /// Interaction logic for TopologyImageView.xaml
  /// </summary>
  public partial class TopologyImageView : UserControl
  {
    public TopologyImageView()
    {
      InitializeComponent();
    }
  }
}
