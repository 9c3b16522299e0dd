/*
 * Keeps a working copy of a SyncBuckVoltageTopologyDTO record for a WPF editor. SetData spreads
 * the record over private quantities and the T1 and T2 product selections, the double properties
 * expose and replace only the numeric part of each quantity, and GetTopology assembles a fresh
 * record from those fields. Products are matched against the inherited SubProducts, and each match
 * yields a 1-based channel list that keeps the chosen channel number in range. The record passed
 * last to SetData is kept so that SetReadOnly can restore it before locking. Unlike
 * SyncBuckCurrentEditorViewModel, it has no RshuntR value.
 */
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class SyncBuckVoltageEditorViewModel : DefaultTopologyEditorViewModel
    {       
        /// <summary>
        /// SetData is called only after the base constructor has run, and it reads the inherited
        /// SubProducts for the product lookups.
        /// </summary>
        public SyncBuckVoltageEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, SyncBuckVoltageTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos) : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            SetData(topologyDTO);
        }

        private PhysicalQuantity cinC;
        private PhysicalQuantity cinEsr;
        private PhysicalQuantity coutC;
        private PhysicalQuantity coutEsr;
        private PhysicalQuantity lEsr;
        private PhysicalQuantity lL;        
        private PhysicalQuantity rswcs;
        /// <summary>
        /// t1 and t2 are what GetTopology saves; SetData sets them to the record's products, and a
        /// later non-null selection replaces them with that product's ProductInfo.
        /// </summary>
        private ProductInfo t1;
        private int selectedT1ChannelNumber;
        private ProductDataDTO selectedT1;
        private List<int> t1Channels;
        private PhysicalQuantity rthjaT1;
        private PhysicalQuantity fsw;
        private ProductInfo t2;
        private int selectedT2ChannelNumber;
        private ProductDataDTO selectedT2;
        private List<int> t2Channels;
        private PhysicalQuantity rthjaT2;
        private string id;
        private bool readOnly;
        /// <summary>
        /// This is the last record handed to SetData; SetReadOnly reapplies it, and GetTopology
        /// leaves it untouched.
        /// </summary>
        private SyncBuckVoltageTopologyDTO topologyDTO;

        /// <summary>
        /// A null value is stored and announced, but T2Channels, the channel number and t2 stay as
        /// they were.
        /// </summary>
        public ProductDataDTO SelectedT2
        {
            set
            {
                this.selectedT2 = value;
                if (value != null)
                {
                    // The channel list is rebuilt from the product; a chosen channel number that the
                    // new product lacks moves to its first channel.
                    T2Channels = GetChannelsOfProduct(value.ChannelCount);
                    // When the list is empty, as with ChannelCount 0, FirstOrDefault sets the
                    // channel number to 0.
                    if (!T2Channels.Contains(selectedT2ChannelNumber)) SelectedT2ChannelNumber = T2Channels.FirstOrDefault();
                    t2 = selectedT2.ProductInfo;
                }
                OnPropertyChanged("SelectedT2");
            }
            get
            {
                return selectedT2;
            }
        }

        public List<int> T2Channels
        {
            set
            {
                t2Channels = value;
                OnPropertyChanged("T2Channels");
            }
            get
            {
                return t2Channels;
            }
        }

        /// <summary>
        /// This setter stores any number; only the SelectedT2 setter compares it with T2Channels.
        /// </summary>
        public int SelectedT2ChannelNumber
        {
            set
            {
                selectedT2ChannelNumber = value;
                OnPropertyChanged("SelectedT2ChannelNumber");
            }
            get
            {
                return selectedT2ChannelNumber;
            }
        }

        /// <summary>
        /// For example, with channel 4 chosen, a new product with ChannelCount 2 rebuilds
        /// T1Channels as [1, 2] and moves the number to 1; with ChannelCount 4 the number stays 4.
        /// </summary>
        public ProductDataDTO SelectedT1
        {
            set
            {
                this.selectedT1 = value;
                if (value != null)
                {
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    t1 = selectedT1.ProductInfo;
                }
                OnPropertyChanged("SelectedT1");
            }
            get
            {
                return selectedT1;
            }
        }

        public List<int> T1Channels
        {
            set
            {
                t1Channels = value;
                OnPropertyChanged("T1Channels");
            }
            get
            {
                return t1Channels;
            }
        }

        public int SelectedT1ChannelNumber
        {
            set
            {
                selectedT1ChannelNumber = value;
                OnPropertyChanged("SelectedT1ChannelNumber");
            }
            get
            {
                return selectedT1ChannelNumber;
            }
        }

        /// <summary>
        /// Channel numbers start at 1: ChannelCount 2 gives [1, 2], and a count below 1 gives an
        /// empty list.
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

        /// <summary>
        /// Reloads the stored record first, so anything edited since the last SetData is replaced
        /// by the stored values before the flag is set.
        /// </summary>
        public void SetReadOnly()
        {
            SetData(topologyDTO);
            ReadOnly = true;
        }

        /// <summary>
        /// No reload happens here; editing resumes from whatever the fields currently hold.
        /// </summary>
        public void SetEditable()
        {
            ReadOnly = false;
        }

        public bool ReadOnly
        {
            set
            {
                readOnly = value;
                OnPropertyChanged("ReadOnly");
            }
            get
            {
                return readOnly;
            }
        }

        /// <summary>
        /// The value setters keep the unit of the quantity being replaced and change only its
        /// number; for example, entering 2.5 stores 2.5 in the unit the record gave RthjaT1.
        /// </summary>
        public double RthjaT1
        {
            set
            {
                rthjaT1 = new PhysicalQuantity(value, rthjaT1.Unit);
                OnPropertyChanged("RthjaT1");
            }
            get
            {
                return rthjaT1.Value;
            }
        }

        public double RthjaT2
        {
            set
            {
                rthjaT2 = new PhysicalQuantity(value, rthjaT2.Unit);
                OnPropertyChanged("RthjaT2");
            }
            get
            {
                return rthjaT2.Value;
            }
        }

        public double Fsw
        {

            set
            {
                fsw = new PhysicalQuantity(value, fsw.Unit);
                OnPropertyChanged("Fsw");
            }
            get
            {
                return fsw.Value;
            }
        }

        /// <summary>
        /// Fields are assigned directly, so bindings learn of the new values only from UpdateGui at
        /// the end; the two selections are the exception because they go through their setters.
        /// </summary>
        public void SetData(SyncBuckVoltageTopologyDTO topologyDTO)
        {
            this.topologyDTO = topologyDTO;

            id = topologyDTO.Id;
            lL = topologyDTO.LL;
            lEsr = topologyDTO.LEsr;
            cinC = topologyDTO.CinC;
            cinEsr = topologyDTO.CinEsr;
            coutC = topologyDTO.CoutC;
            coutEsr = topologyDTO.CoutEsr;
            rswcs = topologyDTO.Rswcs;

            // If no sub-product matches, the selection becomes null while t1 keeps the loaded
            // product.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            // Assigning t1 after the lookup makes the saved T1 the record's product whether or not
            // a sub-product matched, and the next line likewise overwrites any channel adjustment
            // the setter made.
            t1 = topologyDTO.T1;
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;

            rthjaT1 = topologyDTO.RthjaT1;
            fsw = topologyDTO.Fsw;

            // Follows the same order as T1; for example, record channel 2 stays 2 even if the
            // setter had moved an older number to 1.
            SelectedT2 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
            t2 = topologyDTO.T2;
            selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;

            rthjaT2 = topologyDTO.RthjaT2;

            UpdateGui();
        }

        /// <summary>
        /// Announces the values SetData wrote through fields so that bound controls re-read them;
        /// ReadOnly and the channel lists are not included here.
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
            OnPropertyChanged("SelectedT2");
            OnPropertyChanged("SelectedT2ChannelNumber");
            OnPropertyChanged("RthjaT2");
        }

        /// <summary>
        /// Each call returns a new record built from the fields and keeps the Id from SetData;
        /// because the stored record stays as loaded, SetReadOnly after GetTopology still restores
        /// the old values unless the result is passed back to SetData.
        /// </summary>
        public SyncBuckVoltageTopologyDTO GetTopology()
        {            
            SyncBuckVoltageTopologyDTO topology = new SyncBuckVoltageTopologyDTO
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
                RthjaT1 = rthjaT1,
                Fsw = fsw,
                Rswcs = rswcs,
                T2 = t2,
                T2ChannelNumber = selectedT2ChannelNumber,
                RthjaT2 = rthjaT2
            };

            return topology;
        }

        public double LL
        {
            set
            {

                lL = new PhysicalQuantity(value, lL.Unit);
                OnPropertyChanged("LL");
            }
            get
            {
                return lL.Value;
            }
        }

        public double LEsr
        {
            set
            {
                lEsr = new PhysicalQuantity(value, lEsr.Unit);
                OnPropertyChanged("LEsr");
            }
            get
            {
                return lEsr.Value;
            }
        }

        public double CinC
        {
            set
            {
                cinC = new PhysicalQuantity(value, cinC.Unit);
                OnPropertyChanged("CinC");
            }
            get
            {
                return cinC.Value;
            }
        }

        public double CinEsr
        {
            set
            {
                cinEsr = new PhysicalQuantity(value, cinEsr.Unit);
                OnPropertyChanged("CinEsr");
            }
            get
            {
                return cinEsr.Value;
            }
        }

        public double CoutC
        {
            set
            {
                coutC = new PhysicalQuantity(value, coutC.Unit);
                OnPropertyChanged("CoutC");
            }
            get
            {
                return coutC.Value;
            }
        }

        public double CoutEsr
        {
            set
            {
                coutEsr = new PhysicalQuantity(value, coutEsr.Unit);
                OnPropertyChanged("CoutEsr");
            }
            get
            {
                return coutEsr.Value;
            }
        }

        /// <summary>
        /// Rswcs is loaded by SetData, announced by UpdateGui and saved by GetTopology, like the
        /// other quantities.
        /// </summary>
        public double Rswcs
        {

            set
            {
                rswcs = new PhysicalQuantity(value, rswcs.Unit);
                OnPropertyChanged("Rswcs");
            }
            get
            {
                return rswcs.Value;
            }
        }
    }
}
