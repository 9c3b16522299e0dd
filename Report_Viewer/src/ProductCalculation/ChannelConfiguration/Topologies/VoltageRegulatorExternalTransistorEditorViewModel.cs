/*
 * Holds working copies of an external-transistor voltage regulator topology: id, Rthja, Beta and
 * the Npn and Pnp flags. SetData copies these from a DTO and remembers that DTO. Rthja and Beta
 * appear as plain doubles, and their setters keep the unit already stored. Edits reach a DTO only
 * when GetTopology builds a new one from the current fields. SetReadOnly reloads the last DTO
 * given to SetData, which drops unsaved edits, and then locks the view.
 */
using System.Collections.Generic;
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class VoltageRegulatorExternalTransistorEditorViewModel : DefaultTopologyEditorViewModel
    {
        private string id;

        private PhysicalQuantity rthja;

        private PhysicalQuantity beta;

        private bool npn;

        private bool pnp;

        private bool readOnly;
        private VoltageRegulatorExternalTransistorTopologyDTO topologyDTO;

        /// <summary>
        /// The base class also receives the DTO; this class keeps its own field copies through
        /// SetData.
        /// </summary>
        public VoltageRegulatorExternalTransistorEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService,
            VoltageRegulatorExternalTransistorTopologyDTO topologyDTO, TopologyTypeDTO topologyType,
            List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            this.SetData(topologyDTO);
        }

        /// <summary>
        /// Reloading before locking returns the view to the last DTO passed to SetData, so edits
        /// made but not fetched with GetTopology are lost.
        /// </summary>
        public void SetReadOnly()
        {
            this.SetData(this.topologyDTO);
            this.ReadOnly = true;
        }

        public void SetEditable()
        {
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

        /// <summary>
        /// The setter keeps the stored unit and replaces only the number; for example, entering 50
        /// keeps whatever unit came from the DTO.
        /// </summary>
        public double Rthja
        {
            get
            {
                return this.rthja.Value;
            }

            set
            {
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
                this.beta = new PhysicalQuantity(value, this.beta.Unit);
                this.OnPropertyChanged("Beta");
            }
        }

        /// <summary>
        /// Npn and Pnp are separate flags; nothing in this class keeps them exclusive.
        /// </summary>
        public bool Npn
        {
            get
            {
                return this.npn;
            }

            set
            {
                this.npn = value;
                this.OnPropertyChanged("Npn");
            }
        }

        public bool Pnp
        {
            get
            {
                return this.pnp;
            }

            set
            {
                this.pnp = value;
                this.OnPropertyChanged("Pnp");
            }
        }

        /// <summary>
        /// Writes the fields directly instead of through the property setters, then raises the four
        /// value notifications once in UpdateGui. ReadOnly is not raised here.
        /// </summary>
        public void SetData(VoltageRegulatorExternalTransistorTopologyDTO topologyDTO)
        {
            this.topologyDTO = topologyDTO;
            this.id = topologyDTO.Id;
            this.beta = topologyDTO.Beta;
            this.rthja = topologyDTO.Rthja;
            this.pnp = topologyDTO.Pnp;
            this.npn = topologyDTO.Npn;

            this.UpdateGui();
        }

        private void UpdateGui()
        {
            this.OnPropertyChanged("Rthja");
            this.OnPropertyChanged("Beta");
            this.OnPropertyChanged("Npn");
            this.OnPropertyChanged("Pnp");
        }

        /// <summary>
        /// Builds a new DTO from the current fields, so the DTO given to SetData is never changed.
        /// </summary>
        public VoltageRegulatorExternalTransistorTopologyDTO GetTopology()
        {
            return new VoltageRegulatorExternalTransistorTopologyDTO { Id = this.id, Beta = this.beta, Rthja = this.rthja, Pnp = this.pnp, Npn = this.npn };
        }
    }
}
