/*
 * A workspace view model that holds the topology image bytes passed to its constructor and exposes
 * them, unchanged and settable, as PreviewImage.
 */
using DALDAREL.Gui.WPF.ViewModels;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
  /// <summary>
  /// Defines the <see cref="Calculation.ProductCalculation.ChannelConfiguration.Topologies.TopologyImageViewModel" />.
  /// </summary>
  public class TopologyImageViewModel : WorkspaceViewModel
  {
    public TopologyImageViewModel(byte[] topologyFullSizeImage)
    {
      PreviewImage = topologyFullSizeImage;
    }

    public byte[] PreviewImage { get; set; }
  }
}
