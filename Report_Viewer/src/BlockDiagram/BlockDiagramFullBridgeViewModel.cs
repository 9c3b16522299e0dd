/*
 * Shows a full-bridge channel on the block diagram, keeping the first channel's display data and
 * taking only the channel number from a second, paired channel.
 */
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.BlockDiagram
{
    public class BlockDiagramFullBridgeViewModel : BlockDiagramItemViewModel
    {
        public BlockDiagramFullBridgeViewModel()
        {
        }

        public BlockDiagramFullBridgeViewModel(BlockDiagramChannelDTO channel, BlockDiagramChannelDTO channel2) : base(channel)
        {
            ChannelNumber2 = channel2.ChannelNumber;
        }

        public int ChannelNumber2 { get; }
    }
}
