/*
 * Edits an LCS external-transistor topology made of an Id, a Beta quantity and an Rthja quantity.
 * SetData copies the DTO's values into fields and notifies bound views. The Beta and Rthja
 * properties change only the number part of each quantity, and GetTopology packs the fields into a
 * new DTO. The DTO last given to SetData is kept, so SetReadOnly can restore it before locking.
 */
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System.Collections.Generic;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class LcsExternalTransistorEditorViewModel : DefaultTopologyEditorViewModel
    {
        private PhysicalQuantity rthja;

        private PhysicalQuantity beta;

        private string id;

        private bool readOnly;

        /// <summary>
        /// Holds the last DTO passed to SetData. GetTopology leaves it untouched, so it is what
        /// SetReadOnly reverts to.
        /// </summary>
        private LcsExternalTransistorTopologyDTO topologyDTO;

        public LcsExternalTransistorEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, LcsExternalTransistorTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // Fills the fields from the given DTO right after the base constructor has run.
            this.SetData(topologyDTO);
        }

        public void SetReadOnly()
        {
            // Reloading before locking drops any unsaved Beta and Rthja edits.
            this.SetData(this.topologyDTO);
            this.ReadOnly = true;
        }

        public void SetEditable()
        {
            // Only unlocks; the current values stay.
            this.ReadOnly = false;
        }

        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }

            set
            {
                this.readOnly = value;
                this.OnPropertyChanged("ReadOnly");
            }
        }

        public double Rthja
        {
            get
            {
                return this.rthja.Value;
            }

            set
            {
                // Keeps the stored unit and replaces only the number, with no conversion: typing
                // 40 gives 40 in whatever unit the loaded Rthja had.
                this.rthja = new PhysicalQuantity(value, this.rthja.Unit);
                this.OnPropertyChanged("Rthja");
            }
        }

        public double Beta
        {
            get
            {
                return this.beta.Value;
            }

            set
            {
                // Follows the same rule as Rthja: the unit of the loaded Beta is kept.
                this.beta = new PhysicalQuantity(value, this.beta.Unit);
                this.OnPropertyChanged("Beta");
            }
        }

        public void SetData(LcsExternalTransistorTopologyDTO topologyDTO)
        {
            this.topologyDTO = topologyDTO;

            this.id = topologyDTO.Id;

            this.beta = topologyDTO.Beta;

            this.rthja = topologyDTO.Rthja;

            // The fields were assigned directly, so these notifications are what refresh the bound
            // views.
            this.UpdateGui();
        }

        private void UpdateGui()
        {
            this.OnPropertyChanged("Rthja");
            this.OnPropertyChanged("Beta");
        }

        public LcsExternalTransistorTopologyDTO GetTopology()
        {
            // Id passes through unchanged from the loaded DTO, and each call returns a new object.
            var lcsExternalTransistorTopologyDTO = new LcsExternalTransistorTopologyDTO
            {
                Id = this.id,
                Beta = this.beta,
                Rthja = this.rthja
            };

            return lcsExternalTransistorTopologyDTO;
        }
    }
}
