/*
 * Holds an editable copy of a SyncBuckCurrentTopologyDTO record for a WPF editor. SetData copies
 * each part of the record into private quantities and into the T1 and T2 product selections. The
 * double properties let bindings change only the numeric value of a quantity while its unit stays,
 * and GetTopology packs the current fields into a new record. Each selection is looked up among
 * the inherited SubProducts and drives a 1-based list of channel numbers. SetReadOnly reloads the
 * last record given to SetData, so edits not passed back through SetData are dropped.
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
    public class SyncBuckCurrentEditorViewModel : DefaultTopologyEditorViewModel
    {        
        /// <summary>
        /// The base constructor has run before SetData is called, and SetData reads the inherited
        /// SubProducts for the T1 and T2 lookups.
        /// </summary>
        public SyncBuckCurrentEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, SyncBuckCurrentTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos): base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            SetData(topologyDTO);
        }

        /// <summary>
        /// These quantities are copied from the record by SetData; the matching double properties
        /// replace only their Value, so each unit stays the one the record supplied.
        /// </summary>
        private PhysicalQuantity cinC;
        private PhysicalQuantity cinEsr;
        private PhysicalQuantity coutC;
        private PhysicalQuantity coutEsr;
        private PhysicalQuantity lEsr;
        private PhysicalQuantity lL;
        private PhysicalQuantity rshuntR;
        private PhysicalQuantity rswcs;
        /// <summary>
        /// t1 is what GetTopology writes as T1; it follows SelectedT1 whenever a non-null product
        /// is chosen, but keeps the record's value when the selection is null.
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
        /// This is the record last passed to SetData; SetReadOnly reloads from it, and GetTopology
        /// never updates it.
        /// </summary>
        private SyncBuckCurrentTopologyDTO topologyDTO;

        /// <summary>
        /// Reloading before locking drops any edits made since the last SetData, so the read-only
        /// view shows the stored record; to keep edits, pass the result of GetTopology to SetData
        /// first.
        /// </summary>
        public void SetReadOnly()
        {
            SetData(topologyDTO);
            ReadOnly = true;
        }

        /// <summary>
        /// Only clears the flag; the fields keep their current values and nothing is reloaded.
        /// </summary>
        public void SetEditable()
        {
            ReadOnly = false;
        }

        /// <summary>
        /// A change notification is raised on each set, even when the value is unchanged.
        /// </summary>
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
        /// Setting null stores and announces the null but leaves T2Channels, the channel number and
        /// t2 as they were.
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
                    // FirstOrDefault gives 0 when the product has no channels; for example,
                    // ChannelCount 0 yields an empty list and channel number 0.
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
        /// Follows the same rules as SelectedT2: a non-null product rebuilds T1Channels, moves the
        /// channel number into range and sets t1, while null only stores the null.
        /// </summary>
        public ProductDataDTO SelectedT1
        {
            set
            {
                this.selectedT1 = value;
                if (value != null)
                {
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    // For example, with channel 3 chosen, a new product with ChannelCount 2 gives
                    // [1, 2], so the number becomes 1 and its change notification is raised.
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
        /// Builds the 1-based list 1..channelCount; ChannelCount 3 gives [1, 2, 3], and zero or a
        /// negative count gives an empty list.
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
        /// Each double setter stores a new PhysicalQuantity with the entered value and the unit of
        /// the one it replaces; for example, entering 40 keeps whatever unit RthjaT1 was loaded
        /// with.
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
        /// RshuntR is carried through SetData, UpdateGui and GetTopology like the other quantities.
        /// </summary>
        public double RshuntR
        {

            set
            {
                rshuntR = new PhysicalQuantity(value, rshuntR.Unit);
                OnPropertyChanged("RshuntR");
            }
            get
            {
                return rshuntR.Value;
            }
        }

        /// <summary>
        /// Fields are assigned directly rather than through their setters, so no per-field
        /// notification fires until UpdateGui at the end; only the two product selections go
        /// through setters.
        /// </summary>
        public void SetData(SyncBuckCurrentTopologyDTO topologyDTO)
        {            
            this.topologyDTO = topologyDTO;

            lL = topologyDTO.LL;
            lEsr = topologyDTO.LEsr;
            cinC = topologyDTO.CinC;
            cinEsr = topologyDTO.CinEsr;
            coutC = topologyDTO.CoutC;
            coutEsr = topologyDTO.CoutEsr;
            rswcs = topologyDTO.Rswcs;

            rthjaT1 = topologyDTO.RthjaT1;
            fsw = topologyDTO.Fsw;

            // Goes through the setter so the channel list and t1 are rebuilt. If no sub-product
            // matches, the selection becomes null and t1 keeps the record's value.
            t1 = topologyDTO.T1;
            // The setter may move selectedT1ChannelNumber into range using the previous number,
            // but the next line overwrites it with the record's number, so the record wins; for
            // example, record channel 2 ends as 2 even if the old number was 5.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;

            rthjaT1 = topologyDTO.RthjaT1;

            t2 = topologyDTO.T2;
            // Uses the same order as T1: t2 is set first, so a match replaces it with the
            // sub-product's ProductInfo, and the record's channel number is then written over
            // whatever the setter chose.
            SelectedT2 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
            selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;

            rthjaT2 = topologyDTO.RthjaT2;
            rshuntR = topologyDTO.RshuntR;

            // Id is held only to be written back by GetTopology; no property exposes it.
            id = topologyDTO.Id;

            UpdateGui();
        }

        /// <summary>
        /// Announces every bindable value that SetData wrote through fields so that bound controls
        /// re-read them; T1Channels and T2Channels are absent because the selection setters
        /// announce them when a product matches.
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
            OnPropertyChanged("RshuntR");
        }

        /// <summary>
        /// Builds a new record from the current fields on each call; T1 and T2 come from t1 and t2
        /// rather than the selections, and the channel numbers are written exactly as stored.
        /// </summary>
        public SyncBuckCurrentTopologyDTO GetTopology()
        {            
            SyncBuckCurrentTopologyDTO topology = new SyncBuckCurrentTopologyDTO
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
                RthjaT2 = rthjaT2,
                RshuntR = rshuntR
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
