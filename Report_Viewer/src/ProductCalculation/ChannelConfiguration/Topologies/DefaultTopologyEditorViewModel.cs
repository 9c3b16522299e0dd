/*
 * Base view model for the topology editors. The constructor stores the dialog and query services,
 * the products offered as SubProducts, the topology kind and the topology type's preview image.
 * OpenFullSizeImageCommand fetches the full-size scheme from the query service and shows it in a
 * large dialog.
 */
using System.Collections.Generic;
using System.Windows.Input;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class DefaultTopologyEditorViewModel : WorkspaceViewModel
    {
        private readonly ICalculationQueryService calculationQueryService;
        private readonly IDialogUtility dialogUtility;
        /// <summary>
        /// Set only in the constructor. Subclasses keep their own DTO field, so the full-size image
        /// always uses the topology given at construction.
        /// </summary>
        private readonly TopologyDTO topologyDTO;

        private ICommand fullSizeImageCommand;

        public DefaultTopologyEditorViewModel(
            IDialogUtility dialogUtility,
            ICalculationQueryService queryService,
            TopologyDTO topologyDTO,
            TopologyTypeDTO topologyType,
            List<ProductDataDTO> productCategoryInfos)
        {
            PreviewImage = topologyType.PreviewImage;
            this.topologyDTO = topologyDTO;
            this.dialogUtility = dialogUtility;
            calculationQueryService = queryService;
            SubProducts = productCategoryInfos;
            Topology = topologyDTO.Topology;
            // PreviewImage is a plain auto-property that raises nothing on set, so the view is
            // notified here.
            OnPropertyChanged("PreviewImage");
        }

        public DALRITRO.BRIRARA.EasyAPE.Common.Enums.Topology Topology { get; private set; }
        public List<ProductDataDTO> SubProducts { get; set; }
        public byte[] PreviewImage { get; set; }
        public ICommand OpenFullSizeImageCommand
        {
            get
            {
                // Created on first access and reused afterwards, so every binding shares one
                // command.
                return fullSizeImageCommand ??
                       (fullSizeImageCommand = new RelayCommand(param => OnFullSizeImageClick()));
            }
        }

        private void OnFullSizeImageClick()
        {
            // The image is requested from the query service on each click and is not cached.
            var viewModel = new TopologyImageViewModel(calculationQueryService.GetFullSizeImageOfTopology(topologyDTO.Topology));
            dialogUtility.Show(viewModel, "Scheme of " + topologyDTO.Topology.ToString(), null, DialogSizeEnum.Large, DialogButtonsEnum.Ok, false, true, false, null);
        }
    }
}
