/*
 * Keeps an editable working copy of one topology DTO so that bound views can change its values and
 * product choice, then hands the result back as a new DTO. The constructor and SetData copy every
 * quantity into private fields, look the stored product up in the base class's SubProducts through
 * SelectedT1, and then raise change notifications in UpdateGui. Each double property edits only
 * the number of a PhysicalQuantity and keeps its unit. GetTopology reads the fields back out.
 * SetReadOnly reloads the last DTO passed to SetData, so edits not yet read through GetTopology
 * are lost when it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class AsyncBoostCurrentEditorViewModel : DefaultTopologyEditorViewModel
    {
        private PhysicalQuantity cinC;
        private PhysicalQuantity cinEsr;
        private PhysicalQuantity coutC;
        private PhysicalQuantity coutEsr;
        private PhysicalQuantity d1Crt;
        private PhysicalQuantity d1R;
        private PhysicalQuantity d1Vf;
        private PhysicalQuantity lEsr;
        private PhysicalQuantity lL;
        private PhysicalQuantity rshuntR;
        private PhysicalQuantity rswcs;
        /// <summary>
        /// Product returned as T1 by GetTopology. SetData copies it from the DTO, and a non-null
        /// SelectedT1 then replaces it with that product's ProductInfo.
        /// </summary>
        private ProductInfo t1;
        /// <summary>
        /// Channel of the T1 product, counted from 1 as GetChannelsOfProduct builds the list. It
        /// falls back to 0 when a selected product reports no channels.
        /// </summary>
        private int selectedT1ChannelNumber;
        private PhysicalQuantity rthjaT1;
        private PhysicalQuantity fsw;
        private ProductDataDTO selectedT1;
        private List<int> t1Channels;
        private string id;
        private bool readOnly;
        /// <summary>
        /// Last DTO given to SetData; SetReadOnly reloads from it, so it is the restore point when
        /// edits are discarded.
        /// </summary>
        private AsyncBoostCurrentTopologyDTO topologyDTO;
        public AsyncBoostCurrentEditorViewModel(IDialogUtility dialogUtility,
            ICalculationQueryService queryService, AsyncBoostCurrentTopologyDTO topologyDTO, TopologyTypeDTO topologyType,
            List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // Fills the working fields and the product selection before any binding reads them.
            SetData(topologyDTO);
        }

        public void SetReadOnly()
        {
            // Reloading first throws away edits made since the last SetData, so the read-only view
            // shows the stored DTO rather than unsaved changes.
            SetData(this.topologyDTO);
            ReadOnly = true;
        }

        public void SetEditable()
        {
            // Only clears the flag; the working values are kept, unlike SetReadOnly, which reloads
            // them.
            ReadOnly = false;
        }

        public bool ReadOnly
        {
            get { return this.readOnly; }
            set
            {
                this.readOnly = value;
                OnPropertyChanged(nameof(this.ReadOnly));
            }
        }

        /// <summary>
        /// Like every double property here, the setter wraps the new number in a new
        /// PhysicalQuantity with the old unit. A view can therefore change the magnitude but not
        /// the unit: a value of 0.5 set to 0.7 keeps whatever unit the DTO supplied.
        /// </summary>
        public double D1Vf
        {
            get { return this.d1Vf.Value; }
            set
            {
                this.d1Vf = new PhysicalQuantity(value, this.d1Vf.Unit);
                OnPropertyChanged(nameof(this.D1Vf));
            }
        }

        public double D1R
        {
            get { return this.d1R.Value; }
            set
            {
                this.d1R = new PhysicalQuantity(value, this.d1R.Unit);
                OnPropertyChanged(nameof(this.D1R));
            }
        }

        public double D1Crt
        {
            get { return this.d1Crt.Value; }
            set
            {
                this.d1Crt = new PhysicalQuantity(value, this.d1Crt.Unit);
                OnPropertyChanged(nameof(this.D1Crt));
            }
        }

        public double RshuntR
        {
            get { return this.rshuntR.Value; }
            set
            {
                this.rshuntR = new PhysicalQuantity(value, this.rshuntR.Unit);
                OnPropertyChanged(nameof(this.RshuntR));
            }
        }

        public double RthjaT1
        {
            get { return this.rthjaT1.Value; }
            set
            {
                this.rthjaT1 = new PhysicalQuantity(value, this.rthjaT1.Unit);
                OnPropertyChanged(nameof(this.RthjaT1));
            }
        }

        public double Fsw
        {
            get { return this.fsw.Value; }
            set
            {
                this.fsw = new PhysicalQuantity(value, this.fsw.Unit);
                OnPropertyChanged(nameof(this.Fsw));
            }
        }

        /// <summary>
        /// Replaces all working fields with the DTO's values and stores the DTO for SetReadOnly.
        /// The fields are written directly, bypassing the setters, so UpdateGui must run at the end
        /// to refresh bindings.
        /// </summary>
        public void SetData(AsyncBoostCurrentTopologyDTO topologyDTO)
        {
            this.topologyDTO = topologyDTO;
            id = topologyDTO.Id;
            
      
            this.lL = topologyDTO.LL;
            this.lEsr = topologyDTO.LEsr;
            this.cinC = topologyDTO.CinC;
            this.cinEsr = topologyDTO.CinEsr;
            this.coutC = topologyDTO.CoutC;
            this.coutEsr = topologyDTO.CoutEsr;
            this.t1 = topologyDTO.T1;
            this.rthjaT1 = topologyDTO.RthjaT1;
            this.fsw = topologyDTO.Fsw;
            this.rswcs = topologyDTO.Rswcs;
            this.d1Vf = topologyDTO.D1Vf;
            this.d1R = topologyDTO.D1R;
            this.d1Crt = topologyDTO.D1Crt;
            this.rshuntR = topologyDTO.RshuntR;
            // The product is matched through ProductInfo.Equals; with no match SelectedT1 becomes
            // null, and the setter leaves t1 and T1Channels as they were. The setter checks
            // selectedT1ChannelNumber while it still holds the previous value and may reset it, so
            // the next line must come after this one for the DTO's channel to win.
            this.SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            // Written to the field, not the property, so it is not checked against T1Channels: a
            // DTO channel of 3 stays 3 even for a product with two channels.
            this.selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            UpdateGui();
        }

        /// <summary>
        /// Raises change notifications for the values SetData writes. T1Channels and ReadOnly are
        /// not raised here; T1Channels is raised only through a non-null SelectedT1.
        /// </summary>
        private void UpdateGui()
        {
            OnPropertyChanged(nameof(this.LL));
            OnPropertyChanged(nameof(this.LEsr));
            OnPropertyChanged(nameof(this.CinC));
            OnPropertyChanged(nameof(this.CinEsr));
            OnPropertyChanged(nameof(this.CoutC));
            OnPropertyChanged(nameof(this.CoutEsr));
            OnPropertyChanged(nameof(this.SelectedT1));
            OnPropertyChanged(nameof(this.SelectedT1ChannelNumber));
            OnPropertyChanged(nameof(this.RthjaT1));
            OnPropertyChanged(nameof(this.Fsw));
            OnPropertyChanged(nameof(this.Rswcs));
            OnPropertyChanged(nameof(this.D1Vf));
            OnPropertyChanged(nameof(this.D1R));
            OnPropertyChanged(nameof(this.D1Crt));
            OnPropertyChanged(nameof(this.RshuntR));
        }

        /// <summary>
        /// Builds a fresh DTO from the working fields, and each quantity goes out with the unit it
        /// came in with. Later edits through the setters replace fields rather than changing what
        /// this DTO holds.
        /// </summary>
        public AsyncBoostCurrentTopologyDTO GetTopology()
        {
            return new AsyncBoostCurrentTopologyDTO()
            {
                Id = this.id,
                LL = this.lL,
                LEsr = this.lEsr,
                CinC = this.cinC,
                CinEsr = this.cinEsr,
                CoutC = this.coutC,
                CoutEsr = this.coutEsr,
                T1 = this.t1,
                T1ChannelNumber = this.selectedT1ChannelNumber,
                RshuntR = this.rshuntR,
                RthjaT1 = this.rthjaT1,
                Fsw = this.fsw,
                Rswcs = this.rswcs,
                D1Vf = this.d1Vf,
                D1R = d1R,
                D1Crt = d1Crt
            };
        }

        public double LL
        {
            get { return this.lL.Value; }
            set
            {
                this.lL = new PhysicalQuantity(value, this.lL.Unit);
                OnPropertyChanged(nameof(this.LL));
            }
        }

        public double LEsr
        {
            get { return this.lEsr.Value; }
            set
            {
                this.lEsr = new PhysicalQuantity(value, this.lEsr.Unit);
                OnPropertyChanged(nameof(this.LEsr));
            }
        }

        public double CinC
        {
            get { return this.cinC.Value; }
            set
            {
                this.cinC = new PhysicalQuantity(value, this.cinC.Unit);
                OnPropertyChanged(nameof(this.CinC));
            }
        }

        public double CinEsr
        {
            get { return this.cinEsr.Value; }
            set
            {
                this.cinEsr = new PhysicalQuantity(value, this.cinEsr.Unit);
                OnPropertyChanged(nameof(this.CinEsr));
            }
        }

        public double CoutC
        {
            get { return this.coutC.Value; }
            set
            {
                this.coutC = new PhysicalQuantity(value, this.coutC.Unit);
                OnPropertyChanged(nameof(this.CoutC));
            }
        }

        public double CoutEsr
        {
            get { return this.coutEsr.Value; }
            set
            {
                this.coutEsr = new PhysicalQuantity(value, this.coutEsr.Unit);
                OnPropertyChanged(nameof(this.CoutEsr));
            }
        }

        public ProductDataDTO SelectedT1
        {
            get { return this.selectedT1; }
            set
            {
                this.selectedT1 = value;
                // A null selection changes only selectedT1; the channel list, channel number and
                // t1 keep their earlier values.
                if(value!=null)
                {
                    T1Channels = this.GetChannelsOfProduct(value.ChannelCount);
                    // Keeps the current channel when the new product has it and otherwise falls
                    // back to the first one. With ChannelCount 2 the list is [1, 2], so channel 3
                    // becomes 1. With ChannelCount 0 the list is empty and FirstOrDefault gives 0.
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    this.t1 = selectedT1.ProductInfo;
                }
                OnPropertyChanged(nameof(this.SelectedT1));
            }
        }
        /// <summary>
        /// Returns the channel numbers 1 through channelCount in order; a zero or negative count
        /// gives an empty list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            List<int> channelList = new List<int>();
            for (int i = 1; i <= channelCount; i++)
            {
                channelList.Add(i);
            }
            return channelList;

        }

        public List<int> T1Channels
        {
            get { return this.t1Channels; }
            set
            {
                this.t1Channels = value;
                OnPropertyChanged(nameof(this.T1Channels));
            }
        }

        public int SelectedT1ChannelNumber
        {
            get { return this.selectedT1ChannelNumber; }
            set
            {
                // No range check against T1Channels; this value and the list are kept in step only
                // by the SelectedT1 setter.
                this.selectedT1ChannelNumber = value;
                OnPropertyChanged(nameof(this.SelectedT1ChannelNumber));
            }
        }
        public double Rswcs
        {
            get { return this.rswcs.Value; }
            set
            {
                this.rswcs = new PhysicalQuantity(value, this.rswcs.Unit);
                OnPropertyChanged(nameof(this.Rswcs));
            }
        }
    }
}
