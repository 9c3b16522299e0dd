/*
 * Loads a product's block diagram from the report query service and builds one item view model per
 * channel for binding. DrawChart replaces the whole Channels collection on each call and raises a
 * change notification. The view therefore rebinds to a new collection rather than seeing
 * individual adds.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DALDAREL.Gui.WPF.ViewModels;
using Report_Viewer.Calculation.Services;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace Report_Viewer.Calculation.BlockDiagram
{
    public class BlockDiagramViewModel : WorkspaceViewModel
    {
        private ReportQueryService _calculationQueryService;

        public BlockDiagramViewModel(ReportQueryService reportQueryService)
        {
            _calculationQueryService = reportQueryService;
        }

        public ObservableCollection<BlockDiagramItemViewModel> Channels { get; set; }

        public void DrawChart(string productId, string projectId)
        {
            var calculations = _calculationQueryService.GetProductBlockDiagram(productId, projectId);
            var channels = new List<BlockDiagramItemViewModel>();
            foreach (var calculation in calculations)
            {
                // Half-bridge and plain channels map to a simple item. Entries of any other wiring
                // type that is not full bridge get no item.
                if (calculation.WiringType == ChannelWiringType.HalfBridge ||
                    calculation.WiringType == ChannelWiringType.Channel)
                {
                    channels.Add(new BlockDiagramItemViewModel(calculation));
                }
                else if (calculation.WiringType == ChannelWiringType.FullBridge)
                {
                    // The partner is the first entry whose LoadName equals this channel number as
                    // text. For channel 4 it looks for LoadName "4", and First throws if no entry
                    // matches.
                    channels.Add(new BlockDiagramFullBridgeViewModel(calculation,
                        calculations.First(x => x.LoadName == calculation.ChannelNumber.ToString())));
                }
            }

            // Channels has a plain setter, so the property change is raised by hand for the
            // binding to pick up the new collection.
            Channels = new ObservableCollection<BlockDiagramItemViewModel>(channels);
            OnPropertyChanged("Channels");
        }
    }
}
