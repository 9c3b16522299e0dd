/*
 * Edits the values of an AsyncBatterieBuckCurrentTopologyDTO. SetData copies every quantity of the
 * DTO into private fields. The double properties let a bound view change only the number inside
 * each quantity, and GetTopology packs the current fields into a new DTO. The T1 product is picked
 * from SubProducts, and picking it rebuilds the list of that product's channel numbers.
 * SetReadOnly and SetEditable toggle ReadOnly, with SetReadOnly first reloading the DTO last given
 * to SetData. Every setter raises OnPropertyChanged with its own name, and UpdateGui raises the
 * value names together after a reload.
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
    /// <summary>
    /// Edits change only this class's own fields, never the DTO given to SetData, until GetTopology
    /// builds a new one.
    /// </summary>
    public class AsyncBatterieBuckCurrentEditorViewModel : DefaultTopologyEditorViewModel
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
        /// Product info that GetTopology writes back. SetData sets it from the DTO, and afterwards
        /// only a non-null SelectedT1 replaces it, so clearing the selection keeps the last
        /// product.
        /// </summary>
        private ProductInfo t1;
        /// <summary>
        /// SetData writes this straight from the DTO, so it may hold a number that is not in
        /// T1Channels.
        /// </summary>
        private int selectedT1ChannelNumber;
        private PhysicalQuantity rthjaT1;
        private PhysicalQuantity fsw;
        private ProductDataDTO selectedT1;
        private List<int> t1Channels;
        private string id;
        private bool readOnly;

        /// <summary>
        /// Holds the DTO last passed to SetData. SetReadOnly reloads from it, and GetTopology never
        /// replaces it.
        /// </summary>
        private AsyncBatterieBuckCurrentTopologyDTO topologyDTO;

        public AsyncBatterieBuckCurrentEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService,
            AsyncBatterieBuckCurrentTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // Fills the fields and the T1 selection from the given DTO once the base constructor
            // has run.
            SetData(topologyDTO);
        }

        public void SetReadOnly()
        {
            // Reloading first drops every value typed since the last SetData before the view is
            // locked.
            SetData(topologyDTO);
            ReadOnly = true;
        }

        public void SetEditable()
        {
            // Only clears the flag; the current field values stay as they are.
            ReadOnly = false;
        }
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }

        public double D1Vf
        {
            get { return d1Vf.Value; }
            set
            {
                // A new PhysicalQuantity is built from the new number and the old Unit, so the
                // view can change the value but never the unit: 0.5 in some unit set to 0.7
                // becomes 0.7 in that same unit.
                d1Vf = new PhysicalQuantity(value, d1Vf.Unit);
                OnPropertyChanged("D1Vf");
            }
        }


        public double D1R
        {
            get { return d1R.Value; }
            set
            {
                d1R = new PhysicalQuantity(value, d1R.Unit);
                OnPropertyChanged("D1R");
            }
        }

        public double D1Crt
        {
            get { return d1Crt.Value; }
            set
            {
                d1Crt = new PhysicalQuantity(value, d1Crt.Unit);
                OnPropertyChanged("D1Crt");
            }
        }

        public double RshuntR
        {
            get { return rshuntR.Value; }
            set
            {
                rshuntR = new PhysicalQuantity(value, rshuntR.Unit);
                OnPropertyChanged("RshuntR");
            }
        }

        public double RthjaT1
        {
            get { return rthjaT1.Value; }
            set
            {
                rthjaT1 = new PhysicalQuantity(value, rthjaT1.Unit);
                OnPropertyChanged("RthjaT1");
            }
        }

        public double Fsw
        {
            get { return fsw.Value; }
            set
            {
                fsw = new PhysicalQuantity(value, fsw.Unit);
                OnPropertyChanged("Fsw");
            }
        }

        public void SetData(AsyncBatterieBuckCurrentTopologyDTO topologyDTO)
        {
            this.topologyDTO = topologyDTO;
            id = topologyDTO.Id;
            lL = topologyDTO.LL;
            lEsr = topologyDTO.LEsr;
            cinC = topologyDTO.CinC;
            cinEsr = topologyDTO.CinEsr;
            coutC = topologyDTO.CoutC;
            coutEsr = topologyDTO.CoutEsr;
            t1 = topologyDTO.T1;
            rthjaT1 = topologyDTO.RthjaT1;
            fsw = topologyDTO.Fsw;
            rswcs = topologyDTO.Rswcs;
            d1Vf = topologyDTO.D1Vf;
            d1R = topologyDTO.D1R;
            d1Crt = topologyDTO.D1Crt;
            rshuntR = topologyDTO.RshuntR;
            // Goes through the SelectedT1 setter, which rebuilds T1Channels and may move the
            // channel number to the first channel. If no SubProducts entry equals the DTO's T1,
            // SelectedT1 becomes null, T1Channels keeps its old list and t1 keeps the DTO value.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            // Assigned after SelectedT1 so the DTO's channel number overrides any reset the setter
            // made. It is written to the field without an event; UpdateGui raises that event
            // below.
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;


            // Raises change events for the copied values; T1Channels and ReadOnly are not among
            // them.
            UpdateGui();
        }

        private void UpdateGui()
        {
            OnPropertyChanged("LL");
            OnPropertyChanged("LEsr");
            OnPropertyChanged("CinC");
            OnPropertyChanged("CinEsr");
            OnPropertyChanged("CoutC");
            OnPropertyChanged("CoutEsr");
            OnPropertyChanged("SelectedT1");
            OnPropertyChanged("SelectedT1ChannelNumber");
            OnPropertyChanged("RthjaT1");
            OnPropertyChanged("Fsw");
            OnPropertyChanged("Rswcs");
            OnPropertyChanged("D1Vf");
            OnPropertyChanged("D1R");
            OnPropertyChanged("D1Crt");
            OnPropertyChanged("RshuntR");
        }

        public AsyncBatterieBuckCurrentTopologyDTO GetTopology()
        {
            // Each call returns a new DTO with the current field values. Id passes through
            // unchanged from the last SetData, since nothing else sets it.
            return new AsyncBatterieBuckCurrentTopologyDTO
            {
                Id = id,
                LL = lL,
                LEsr = lEsr,
                CinC = cinC,
                CinEsr = cinEsr,
                CoutC = coutC,
                CoutEsr = coutEsr,
                T1 = t1,
                T1ChannelNumber = selectedT1ChannelNumber,
                RshuntR = rshuntR,
                RthjaT1 = rthjaT1,
                Fsw = fsw,
                Rswcs = rswcs,
                D1Vf = d1Vf,
                D1R = d1R,
                D1Crt = d1Crt
            };
        }



        #region properties

        public double LL
        {
            get { return lL.Value; }
            set
            {
                lL = new PhysicalQuantity(value, lL.Unit);
                OnPropertyChanged("LL");
            }
        }

        public double LEsr
        {
            get { return lEsr.Value; }
            set
            {
                lEsr = new PhysicalQuantity(value, lEsr.Unit);
                OnPropertyChanged("LEsr");
            }
        }

        public double CinC
        {
            get { return cinC.Value; }
            set
            {
                cinC = new PhysicalQuantity(value, cinC.Unit);
                OnPropertyChanged("CinC");
            }
        }

        public double CinEsr
        {
            get { return cinEsr.Value; }
            set
            {
                cinEsr = new PhysicalQuantity(value, cinEsr.Unit);
                OnPropertyChanged("CinEsr");
            }
        }

        public double CoutC
        {
            get { return coutC.Value; }
            set
            {
                coutC = new PhysicalQuantity(value, coutC.Unit);
                OnPropertyChanged("CoutC");
            }
        }

        public double CoutEsr
        {
            get { return coutEsr.Value; }
            set
            {
                coutEsr = new PhysicalQuantity(value, coutEsr.Unit);
                OnPropertyChanged("CoutEsr");
            }
        }

        public ProductDataDTO SelectedT1
        {
            get { return selectedT1; }
            set
            {
                selectedT1 = value;
                if (value != null)
                {
                    // The channel list is rebuilt from the product; a chosen channel number that the
                    // new product lacks moves to its first channel.
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    // Example: with channel 4 selected, a product with ChannelCount 2 gives [1,
                    // 2]; 4 is absent, so the channel becomes 1. With ChannelCount 0 the list is
                    // empty and FirstOrDefault yields 0.
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    t1 = selectedT1.ProductInfo;
                }
                OnPropertyChanged("SelectedT1");
            }
        }

        private List<int> GetChannelsOfProduct(int channelCount)
        {
            // Builds 1-based numbers from 1 to channelCount, so 3 gives [1, 2, 3]. A zero or
            // negative count gives an empty list.
            var channels = new List<int>();
            for (var channel = 1; channel <= channelCount; channel++)
            {
                channels.Add(channel);
            }
            return channels;
        }

        public List<int> T1Channels
        {
            get { return t1Channels; }
            set
            {
                t1Channels = value;
                OnPropertyChanged("T1Channels");
            }
        }

        public int SelectedT1ChannelNumber
        {
            get { return selectedT1ChannelNumber; }
            set
            {
                // Not checked against T1Channels; any int is stored and later written out by
                // GetTopology.
                selectedT1ChannelNumber = value;
                OnPropertyChanged("SelectedT1ChannelNumber");
            }
        }

        public double Rswcs
        {
            get { return rswcs.Value; }
            set
            {
                rswcs = new PhysicalQuantity(value, rswcs.Unit);
                OnPropertyChanged("Rswcs");
            }
        }

        #endregion
    }
}
