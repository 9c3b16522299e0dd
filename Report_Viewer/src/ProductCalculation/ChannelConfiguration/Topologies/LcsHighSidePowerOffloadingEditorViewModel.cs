/*
 * Edits an LCS high-side power-offloading topology made of an Id and three quantities: Rdson, Rps1
 * and Rps2. SetData copies the DTO's quantities into fields and raises notifications for bound
 * views. Each double property edits only the number of its quantity and keeps the unit, and
 * GetTopology packs the fields into a new DTO. The DTO last passed to SetData is kept, so
 * SetReadOnly can restore it before locking.
 */
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System.Collections.Generic;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class LcsHighSidePowerOffloadingEditorViewModel : DefaultTopologyEditorViewModel
    {
        private PhysicalQuantity rps1;

        private PhysicalQuantity rps2;

        private PhysicalQuantity rdson;

        private string id;

        private bool readOnly;

        /// <summary>
        /// Holds the last DTO passed to SetData. GetTopology does not replace it, so SetReadOnly
        /// reverts to this one.
        /// </summary>
        private LcsHighSidePowerOffloadingTopologyDTO topologyDTO;

        public LcsHighSidePowerOffloadingEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, LcsHighSidePowerOffloadingTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // Fills the fields from the given DTO right after the base constructor has run.
            this.SetData(topologyDTO);
        }

        public void SetReadOnly()
        {
            // Reloading before locking discards unsaved Rdson, Rps1 and Rps2 edits.
            this.SetData(this.topologyDTO);
            this.ReadOnly = true;
        }

        public void SetEditable()
        {
            // Only unlocks; the values stay as they are.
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

        public double Rps1
        {
            get
            {
                return this.rps1.Value;
            }

            set
            {
                // Only the number changes and the loaded unit is kept, so typing 2 yields 2 in
                // that unit with no conversion.
                this.rps1 = new PhysicalQuantity(value, this.rps1.Unit);
                this.OnPropertyChanged("Rps1");
            }
        }

        public double Rps2
        {
            get
            {
                return this.rps2.Value;
            }

            set
            {
                // Follows the same rule as Rps1: the unit of the loaded Rps2 stays.
                this.rps2 = new PhysicalQuantity(value, this.rps2.Unit);
                this.OnPropertyChanged("Rps2");
            }
        }

        public double Rdson
        {
            get
            {
                return this.rdson.Value;
            }

            set
            {
                // Keeps the loaded Rdson unit and replaces only its value.
                this.rdson = new PhysicalQuantity(value, this.rdson.Unit);
                this.OnPropertyChanged("Rdson");
            }
        }

        public void SetData(LcsHighSidePowerOffloadingTopologyDTO topologyDTO)
        {
            this.topologyDTO = topologyDTO;

            this.id = topologyDTO.Id;

            this.rdson = topologyDTO.Rdson;

            this.rps1 = topologyDTO.Rps1;

            this.rps2 = topologyDTO.Rps2;

            // The fields were assigned directly above, so only these notifications tell bound
            // views the values changed.
            this.UpdateGui();
        }

        private void UpdateGui()
        {
            this.OnPropertyChanged("Rdson");
            this.OnPropertyChanged("Rps1");
            this.OnPropertyChanged("Rps2");
        }

        public LcsHighSidePowerOffloadingTopologyDTO GetTopology()
        {
            // Each call builds a new DTO from the current fields, and Id is carried over unchanged
            // from the loaded DTO.
            var lcsHighSidePowerOffloadingTopologyDTO = new LcsHighSidePowerOffloadingTopologyDTO
            {
                Id = this.id,
                Rps1 = this.rps1,
                Rps2 = this.rps2,
                Rdson = this.rdson
            };

            return lcsHighSidePowerOffloadingTopologyDTO;
        }
    }
}
