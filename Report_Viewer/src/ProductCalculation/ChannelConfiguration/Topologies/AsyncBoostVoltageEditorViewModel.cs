/*
 * Lets bound views edit a copy of one topology DTO's quantities and T1 product selection, and
 * returns the edits as a new DTO. SetData, called from the constructor, copies the DTO into fields
 * and picks the matching entry of the base class's SubProducts by product Id through SelectedT1.
 * It then calls UpdateGui, because the fields were written without the property setters. The
 * double properties change a quantity's number while keeping its unit, the T1 properties keep the
 * channel list in step with the product's channel count, and GetTopology packs the fields back
 * into a DTO. SetReadOnly reverts to the stored DTO before locking.
 */
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class AsyncBoostVoltageEditorViewModel : DefaultTopologyEditorViewModel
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
        private PhysicalQuantity rswcs;
        private ProductInfo t1;
        /// <summary>
        /// Channel number of T1, counted from 1. SetData writes the DTO's value here directly after
        /// selecting the product.
        /// </summary>
        private int selectedT1ChannelNumber;
        private PhysicalQuantity rthjaT1;
        private PhysicalQuantity fsw;
        private string id;
        /// <summary>
        /// Only stored and announced; no setter in this class checks it.
        /// </summary>
        private bool readOnly;
        private ProductDataDTO selectedT1;
        private List<int> t1Channels;
        /// <summary>
        /// The DTO that SetReadOnly reloads from; SetData replaces it each time it runs.
        /// </summary>
        private AsyncBoostVoltageTopologyDTO topologyDTO;
        public AsyncBoostVoltageEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, 
            AsyncBoostVoltageTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // Loads the DTO right away so bound properties read its values from the first binding
            // on.
            SetData(topologyDTO);
        }

        public void SetReadOnly()
        {
            // The reload happens before the flag is set, so unsaved edits are dropped and the
            // read-only view shows the stored values.
            SetData(this.topologyDTO);
            ReadOnly = true;
        }

        public void SetEditable()
        {
            // Leaves the working values alone, so editing resumes from whatever was shown.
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
        /// The setter keeps the old unit and swaps only the number: D1Vf at 0.6 set to 0.65 keeps
        /// the unit it had, so a view cannot change units through these properties.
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
        /// Replaces the working copy with the DTO's values and remembers the DTO for SetReadOnly.
        /// t1 is copied from the DTO and then replaced through SelectedT1 when a product
        /// matches, so if no product matches, t1 keeps the DTO's value.
        /// </summary>
        public void SetData(AsyncBoostVoltageTopologyDTO topologyDTO)
        {
            this.topologyDTO = topologyDTO;
            
            this.id = topologyDTO.Id;
         
            this.lL = topologyDTO.LL;
            this.lEsr = topologyDTO.LEsr;
            this.cinC = topologyDTO.CinC;
            this.cinEsr = topologyDTO.CinEsr;
            this.coutC = topologyDTO.CoutC;
            this.coutEsr = topologyDTO.CoutEsr;
            
            this.rthjaT1 = topologyDTO.RthjaT1;
            this.fsw = topologyDTO.Fsw;
            this.rswcs = topologyDTO.Rswcs;
            this.d1Vf = topologyDTO.D1Vf;
            this.d1R = topologyDTO.D1R;
            this.d1Crt = topologyDTO.D1Crt;
            this.t1 = topologyDTO.T1;
            // Products match by ProductInfo.Id alone, so an entry with the same Id counts even if
            // its other fields differ. selectedT1ChannelNumber still holds the previous load's
            // channel here, and the setter may replace it; the next line then overwrites it with
            // the DTO's channel.
            this.SelectedT1 = this.SubProducts.FirstOrDefault(x => x.ProductInfo.Id == topologyDTO.T1.Id);
            // Written to the field after the selection so the DTO's channel survives, with no
            // check that the product has that channel.
            this.selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            UpdateGui();
        }

        /// <summary>
        /// Notifies each property whose field SetData writes. T1Channels and ReadOnly are not
        /// raised here; T1Channels is raised only by a non-null SelectedT1.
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
        }

        /// <summary>
        /// Builds a new DTO from the working copy. T1 here is whatever SetData or the last non-null
        /// SelectedT1 set.
        /// </summary>
        public AsyncBoostVoltageTopologyDTO GetTopology()
        {
            return new AsyncBoostVoltageTopologyDTO()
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
                // When value is null, T1Channels, the channel number and t1 are left unchanged, so
                // GetTopology still returns the earlier product.
                if(value!=null)
                {
                    T1Channels = this.GetChannelsOfProduct(value.ChannelCount);
                    // Moving from a four-channel product on channel 4 to a two-channel one gives
                    // the list [1, 2]. Channel 4 is not in it, so it drops to 1. A product with
                    // ChannelCount 0 gives an empty list and channel 0.
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    this.t1 = selectedT1.ProductInfo;
                }
                OnPropertyChanged(nameof(this.SelectedT1));
            }
        }
        /// <summary>
        /// Numbers the channels from 1 up to channelCount inclusive: a count of 3 gives [1, 2, 3],
        /// and zero or less gives an empty list.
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
                // Any int is accepted; only the SelectedT1 setter ties it to T1Channels.
                this.selectedT1ChannelNumber = value;
                OnPropertyChanged(nameof(this.SelectedT1ChannelNumber));
            }
        }
        /// <summary>
        /// Like the other quantity properties, it reads and writes only the number, never the unit.
        /// </summary>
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
