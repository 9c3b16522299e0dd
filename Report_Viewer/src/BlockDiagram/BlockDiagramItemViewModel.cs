/*
 * Turns one block-diagram channel record into display values for a WPF block diagram item. Nearly
 * all properties read the stored channel on each get. The function image list and the sub-product
 * count are worked out once, in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Report_Viewer.Calculation.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.BlockDiagram
{
    public class BlockDiagramItemViewModel
    {
        private readonly BlockDiagramChannelDTO _channel;

        /// <summary>
        /// This constructor leaves the channel, ImageList and the count unset, so the getters that
        /// read the channel only work on an instance built from a channel.
        /// </summary>
        public BlockDiagramItemViewModel()
        {
        }

        public BlockDiagramItemViewModel(BlockDiagramChannelDTO channel)
        {
            _channel = channel;
            // Each image comes from the load type as a pair of image source and tooltip. Take(6)
            // keeps at most six in the order they are returned, so nine images give the first six.
            ImageList = new List<BlockDiagramImageViewModel>(channel.LoadType
                .CollectFunctionImages().Select(x => new BlockDiagramImageViewModel(x.Item1, x.Item2)).Take(6));
            // This is stored once, so SubProductCount and HasSubProducts agree. A count of 3 gives
            // "3x" and HasSubProducts true.
            TopologySubProductsCount = _channel.Topology.GetSubProductsCount();
        }

        public string LoadName => _channel.LoadName;
        public string ChannelNumber => _channel.ChannelNumber.ToString();
        public string Description => _channel.Description;
        public int SecondaryChannelCount => _channel.SecondaryChannels;
        public string SubProductCount => TopologySubProductsCount + "x";
        public int TopologySubProductsCount { get; }
        public bool HasSubProducts => TopologySubProductsCount != 0;
        /// <summary>
        /// Hidden rather than Collapsed keeps the slot's layout space when the channel has no
        /// secondaries.
        /// </summary>
        public Visibility SecondariesVisibility =>
            SecondaryChannelCount == 0 ? Visibility.Hidden : Visibility.Visible;
        public Brush ResultStatus => _channel.CalculationResultState.ToColorBlockDiagram();
        public byte[] TopologyCategory => _channel.ProductCategoryImage;
        public string LoadTypeImage => _channel.GetTopologyConfigImage();
        public string LoadTypeImageToolTip => _channel.GetTopologyConfigImageToolTip();
        /// <summary>
        /// Prefixes the image file name for the topology with the component resource folder path,
        /// so the view can load it as an application resource.
        /// </summary>
        public string TopologyConfigurationImage => "/Report-Viewer;component/Resources/Topology/" + _channel.Topology.Topology.GetTopologyImage();
        public string TopologyImageToolTip => _channel.Topology.Topology.GetTopologyAsDisplayName();
        public bool HasSecondaries => _channel.SecondaryChannels != 0;
        public List<BlockDiagramImageViewModel> ImageList { get; }
        public int Secondaries => _channel.SecondaryChannels;
    }
}
