/*
 * Holds the editable values of an AsyncBuckCurrentTopologyDTO and exposes each one to the UI as a
 * plain double, while keeping its unit. SetData copies the record into private fields and finds
 * the matching T1 entry in the inherited SubProducts collection. It then raises change
 * notifications for every bound value. The property setters change single values, and GetTopology
 * builds a new record from the fields. The last record passed to SetData is kept, so SetReadOnly
 * can go back to it.
 */
using DALDAREL.Gui.WPF.Dialogs;
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class AsyncBuckCurrentEditorViewModel : DefaultTopologyEditorViewModel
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
        /// Product written into GetTopology's output. It comes from the record in SetData and is
        /// replaced whenever SelectedT1 is set to a non-null entry, so it can differ from
        /// selectedT1 after a null selection.
        /// </summary>
        private ProductInfo t1;
        /// <summary>
        /// Channel of T1 as shown in the UI, counted from 1. Only the SelectedT1 setter compares it
        /// with T1Channels.
        /// </summary>
        private int selectedT1ChannelNumber;
        private PhysicalQuantity rthjaT1;
        private PhysicalQuantity fsw;

        public AsyncBuckCurrentEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, AsyncBuckCurrentTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos) : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // Loads the record after the base constructor has run, because SetData reads the
            // inherited SubProducts to find the T1 entry.
            SetData(topologyDTO);
        }

        private ProductDataDTO selectedT1;
        private List<int> t1Channels;
        private string id;
        private bool readOnly;
        /// <summary>
        /// The last record handed to SetData. GetTopology never writes back to it, so SetReadOnly
        /// can reload from it.
        /// </summary>
        private AsyncBuckCurrentTopologyDTO topologyDTO;

        public void SetReadOnly()
        {
            // Reloading from the stored record throws away every value edited since the last
            // SetData call, and only then locks the editor.
            SetData(topologyDTO);
            ReadOnly = true;
        }

        public void SetEditable()
        {
            // Only flips the flag. The current values, edited or not, stay as they are, and
            // nothing is reloaded.
            ReadOnly = false;
        }

        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                readOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }

        public double D1Vf
        {
            get
            {
                return d1Vf.Value;
            }

            set
            {
                // Replaces only the number and keeps the unit already stored. For example, if d1Vf
                // holds 0.7 in some unit, setting 0.8 gives 0.8 in that same unit. Every double
                // property in this class works this way.
                d1Vf = new PhysicalQuantity(value, d1Vf.Unit);
                OnPropertyChanged("D1Vf");
            }
        }

        public double D1R
        {
            get
            {
                return d1R.Value;
            }

            set
            {
                d1R = new PhysicalQuantity(value, d1R.Unit);
                OnPropertyChanged("D1R");
            }
        }

        public double D1Crt
        {
            get
            {
                return d1Crt.Value;
            }

            set
            {
                d1Crt = new PhysicalQuantity(value, d1Crt.Unit);
                OnPropertyChanged("D1Crt");
            }
        }

        public double RshuntR
        {
            get
            {
                return rshuntR.Value;
            }

            set
            {
                rshuntR = new PhysicalQuantity(value, rshuntR.Unit);
                OnPropertyChanged("RshuntR");
            }
        }

        public double RthjaT1
        {
            get
            {
                return rthjaT1.Value;
            }

            set
            {
                rthjaT1 = new PhysicalQuantity(value, rthjaT1.Unit);
                OnPropertyChanged("RthjaT1");
            }
        }

        public double Fsw
        {
            get
            {
                return fsw.Value;
            }

            set
            {
                fsw = new PhysicalQuantity(value, fsw.Unit);
                OnPropertyChanged("Fsw");
            }
        }

        public void SetData(AsyncBuckCurrentTopologyDTO topologyDTO)
        {
            // Kept so that SetReadOnly can later reload this same record.
            this.topologyDTO = topologyDTO;

            id = topologyDTO.Id;
            // The fields are written directly rather than through the properties, so no
            // notifications fire until UpdateGui runs at the end.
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
            // The setter also rebuilds T1Channels and overwrites t1 with the matched product.
            // Products are compared with Equals on ProductInfo. If nothing matches, the selection
            // becomes null, t1 keeps the record's value and T1Channels keeps its previous list.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            // Assigned after SelectedT1, so the record's channel replaces whatever the setter
            // picked. A record with channel 2 ends up on 2 even if the setter had just reset it to
            // 1.
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;

            UpdateGui();
        }

        /// <summary>
        /// Announces every value that SetData wrote directly, so bound controls read them again.
        /// Each string must match its property name exactly, or the UI keeps showing the old value.
        /// </summary>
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

        /// <summary>
		/// Creates a topology instance from the current values of the view model.
		/// </summary>
        public AsyncBuckCurrentTopologyDTO GetTopology()
        {
            // Builds a new record from the fields and leaves the stored topologyDTO untouched. T1
            // is whatever t1 last held: the record's product or the last non-null selection.
            var topology = new AsyncBuckCurrentTopologyDTO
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
                D1Crt = d1Crt,
            };

            return topology;
        }

        public double LL
        {
            get
            {
                return lL.Value;
            }

            set
            {
                lL = new PhysicalQuantity(value, lL.Unit);
                OnPropertyChanged("LL");
            }
        }

        public double LEsr
        {
            get
            {
                return lEsr.Value;
            }

            set
            {
                lEsr = new PhysicalQuantity(value, lEsr.Unit);
                OnPropertyChanged("LEsr");
            }
        }

        public double CinC
        {
            get
            {
                return cinC.Value;
            }

            set
            {
                cinC = new PhysicalQuantity(value, cinC.Unit);
                OnPropertyChanged("CinC");
            }
        }

        public double CinEsr
        {
            get
            {
                return cinEsr.Value;
            }

            set
            {
                cinEsr = new PhysicalQuantity(value, cinEsr.Unit);
                OnPropertyChanged("CinEsr");
            }
        }

        public double CoutC
        {
            get
            {
                return coutC.Value;
            }

            set
            {
                coutC = new PhysicalQuantity(value, coutC.Unit);
                OnPropertyChanged("CoutC");
            }
        }

        public double CoutEsr
        {
            get
            {
                return coutEsr.Value;
            }

            set
            {
                coutEsr = new PhysicalQuantity(value, coutEsr.Unit);
                OnPropertyChanged("CoutEsr");
            }
        }
        public ProductDataDTO SelectedT1
        {
            get
            {
                return selectedT1;
            }

            set
            {
                // A null value clears the selection but leaves t1 and T1Channels as they were, so
                // GetTopology still reports the previous product.
                selectedT1 = value;

                if (value != null)
                {
                    // The channel list is rebuilt before the current channel is checked against
                    // it. For example, with channel 3 selected, a product with ChannelCount 2
                    // gives [1, 2], so the channel falls back to 1. With ChannelCount 0 the list
                    // is empty and the channel becomes 0.
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    t1 = selectedT1.ProductInfo;
                }

                OnPropertyChanged("SelectedT1");
            }
        }
        /// <summary>
        /// Numbers the channels from 1 up to channelCount inclusive, so 4 gives [1, 2, 3, 4]. A
        /// count of zero or less gives an empty list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            List<int> channels = new List<int>();

            for (int i = 1; i <= channelCount; i++)
            {
                channels.Add(i);
            }

            return channels;
        }
        public List<int> T1Channels
        {
            get
            {
                return t1Channels;
            }

            set
            {
                t1Channels = value;
                OnPropertyChanged("T1Channels");
            }
        }
        public int SelectedT1ChannelNumber
        {
            get
            {
                return selectedT1ChannelNumber;
            }

            set
            {
                // No range check is made: any int is stored, whether or not it is in T1Channels.
                selectedT1ChannelNumber = value;
                OnPropertyChanged("SelectedT1ChannelNumber");
            }
        }
        public double Rswcs
        {
            get
            {
                return rswcs.Value;
            }

            set
            {
                rswcs = new PhysicalQuantity(value, rswcs.Unit);
                OnPropertyChanged("Rswcs");
            }
        }
    }
}
