/*
 * Backs an editor for a SyncSepicCurrentTopologyDTO record with two product slots, T1 and T2, plus
 * the CSepic and RshuntR quantities. SetData copies the record into private fields and raises
 * notifications through UpdateGui. The bound properties then edit those fields, and GetTopology
 * assembles a new DTO from them. Numeric properties expose the Value of each PhysicalQuantity and
 * carry its Unit over on write. Each slot pairs a product matched from SubProducts with a 1-based
 * channel number whose choices follow the product's ChannelCount. SetReadOnly restores the last
 * loaded record before locking.
 */
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies {
    /// <summary>
    /// Depends on the base class for SubProducts and OnPropertyChanged. The base constructor runs
    /// before SetData reads SubProducts.
    /// </summary>
    public class SyncSepicCurrentEditorViewModel : DefaultTopologyEditorViewModel {

        private PhysicalQuantity cinC;
        private PhysicalQuantity cinEsr;
        private PhysicalQuantity coutC;
        private PhysicalQuantity coutEsr;
        /// <summary>
        /// Stored as cSepicC and cSepicEsr, exposed as CsepicC and CsepicEsr, and written to the
        /// DTO's CSepicC and CSepicEsr. Bindings and notifications must use the lower-case s
        /// spelling.
        /// </summary>
        private PhysicalQuantity cSepicC;
        private PhysicalQuantity cSepicEsr;
        private PhysicalQuantity lEsr;
        private PhysicalQuantity lL;
        private PhysicalQuantity rshuntR;
        private PhysicalQuantity rswcs;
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
        /// Last record given to SetData, reloaded by SetReadOnly.
        /// </summary>
        private SyncSepicCurrentTopologyDTO topologyDTO;

        public SyncSepicCurrentEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, SyncSepicCurrentTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos) {
            SetData(topologyDTO);
        }
        
        /// <summary>
        /// Drops any edits not yet taken through GetTopology by reloading the stored record, then
        /// locks the form.
        /// </summary>
        public void SetReadOnly() {
            SetData(this.topologyDTO);
            ReadOnly = true;
        }

        /// <summary>
        /// Unlocks the form without touching any value.
        /// </summary>
        public void SetEditable() {
            ReadOnly = false;
        }

        public bool ReadOnly {
            get { return this.readOnly; }
            set {
                this.readOnly = value;
                this.OnPropertyChanged("ReadOnly");
            }
        }


         /// <summary>
         /// Selecting a product rebuilds T2Channels as 1..ChannelCount and keeps the current
         /// channel if it still exists; otherwise it picks the first. Example: channel 2 with a
         /// one-channel product becomes channel 1, and a zero-channel product yields an empty list
         /// and channel 0. A null selection leaves t2, the list and the number unchanged.
         /// </summary>
         public ProductDataDTO SelectedT2 {
             get { return this.selectedT2; }
             set {
                 this.selectedT2 = value;
                 if(value != null) {
                     T2Channels = GetChannelsOfProduct(value.ChannelCount);
                     if (!T2Channels.Contains(selectedT2ChannelNumber)) SelectedT2ChannelNumber = T2Channels.FirstOrDefault();
                     // Keeps t2 in step so that GetTopology returns the chosen product.
                     this.t2 = this.selectedT2.ProductInfo;
                 }
                 this.OnPropertyChanged("SelectedT2");
             }
         }

         public List<int> T2Channels {
             get { return this.t2Channels; }
             set {
                 this.t2Channels = value;
                 this.OnPropertyChanged("T2Channels");
             }
         }

         /// <summary>
         /// Accepts any int here; the check against the channel list happens only in SelectedT2.
         /// </summary>
         public int SelectedT2ChannelNumber {
             get { return this.selectedT2ChannelNumber; }
             set {

                 this.selectedT2ChannelNumber = value;
                 this.OnPropertyChanged("SelectedT2ChannelNumber");
             }
         }

         /// <summary>
         /// Same rules as SelectedT2, applied to slot T1.
         /// </summary>
         public ProductDataDTO SelectedT1 {
            get { return this.selectedT1; }
            set {
                this.selectedT1 = value;
                if(value != null) {
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    this.t1 = this.selectedT1.ProductInfo;
                }
                this.OnPropertyChanged("SelectedT1");
            }
        }

        public List<int> T1Channels {
            get { return this.t1Channels; }
            set {
                this.t1Channels = value;
                this.OnPropertyChanged("T1Channels");
            }
        }

        public int SelectedT1ChannelNumber {
            get { return this.selectedT1ChannelNumber; }
            set {

                this.selectedT1ChannelNumber = value;
                this.OnPropertyChanged("SelectedT1ChannelNumber");
            }
        }
        
        /// <summary>
        /// Returns 1-based channel numbers: 3 gives [1, 2, 3], while 0 or less gives an empty list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount) {
             List<int> channelNumbers = new List<int>();
             for(int i = 1; i <= channelCount; i++) {
                 channelNumbers.Add(i);
             }
             return channelNumbers;
         }

         public double RthjaT1 {
             get { return this.rthjaT1.Value; }
             set {
                 this.rthjaT1 = new PhysicalQuantity(value, this.rthjaT1.Unit);
                 this.OnPropertyChanged("RthjaT1");
             }
         }

         public double RthjaT2 {
             get { return this.rthjaT2.Value; }
             set {
                 this.rthjaT2 = new PhysicalQuantity(value, this.rthjaT2.Unit);
                 this.OnPropertyChanged("RthjaT2");
             }
         }


         public double Fsw {
             get { return this.fsw.Value; }
             set {
                 this.fsw = new PhysicalQuantity(value, this.fsw.Unit);
                 this.OnPropertyChanged("Fsw");
             }
         }
         
         /// <summary>
         /// Like every numeric property here, changes only the number; RshuntR keeps the unit
         /// loaded from the record.
         /// </summary>
         public double RshuntR {
             get { return this.rshuntR.Value; }
             set {
                 this.rshuntR = new PhysicalQuantity(value, this.rshuntR.Unit);
                 this.OnPropertyChanged("RshuntR");
             }
         }

         /// <summary>
         /// Fills the fields straight from the record and runs only the SelectedTn setters, so each
         /// slot's channel list is rebuilt, then ends with one UpdateGui pass. Products are matched
         /// by ProductInfo equality; without a match the selection is null and t1 or t2 keeps the
         /// record's product.
         /// </summary>
         public void SetData(SyncSepicCurrentTopologyDTO topologyDTO) {
             this.topologyDTO = topologyDTO;
             this.lL = topologyDTO.LL;
             this.lEsr = topologyDTO.LEsr;
             this.cinC = topologyDTO.CinC;
             this.cinEsr = topologyDTO.CinEsr;
             this.coutC = topologyDTO.CoutC;
             this.coutEsr = topologyDTO.CoutEsr;
             this.cSepicC = topologyDTO.CSepicC;
             this.cSepicEsr = topologyDTO.CSepicEsr;
             this.rswcs = topologyDTO.Rswcs;
             this.rthjaT1 = topologyDTO.RthjaT1;
             this.fsw = topologyDTO.Fsw;
             this.t1 = topologyDTO.T1;
             this.SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
             // Assigned after the selection so that the record's channel number overrides the
             // setter's fallback to the first channel.
             this.selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
             this.rthjaT1 = topologyDTO.RthjaT1;
             this.t2 = topologyDTO.T2;
             this.SelectedT2 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
             this.selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;
             this.rthjaT2 = topologyDTO.RthjaT2;
             this.rshuntR = topologyDTO.RshuntR;
             this.id = topologyDTO.Id;
             // The direct field writes raised nothing, so the view is refreshed here.
             UpdateGui();
         }

         /// <summary>
         /// Notifies every bound value loaded by SetData, using the view model's property names
         /// such as CsepicC. The channel lists were already announced by the selection setters.
         /// </summary>
         private void UpdateGui() {
             OnPropertyChanged("LL");
             OnPropertyChanged("LEsr");
             OnPropertyChanged("CinC");
             OnPropertyChanged("CinEsr");
             OnPropertyChanged("CoutC");
             OnPropertyChanged("CoutEsr");
             OnPropertyChanged("CsepicC");
             OnPropertyChanged("CsepicEsr");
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
         /// Returns a new record built from the current fields. Id is passed through unchanged, and
         /// T1 and T2 come from t1 and t2.
         /// </summary>
         public SyncSepicCurrentTopologyDTO GetTopology() {
             return new SyncSepicCurrentTopologyDTO {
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
                 T2 = this.t2,
                 T2ChannelNumber = this.selectedT2ChannelNumber,
                 RthjaT2 = this.rthjaT2,
                 RshuntR = this.rshuntR,
                 CSepicC = this.cSepicC,
                 CSepicEsr = this.cSepicEsr
             };
         }

         /// <summary>
         /// The properties from here on follow one pattern: the getter reads Value, and the setter
         /// builds a new PhysicalQuantity with the old Unit. Example: 22 in its unit, set to 33,
         /// stays in that unit.
         /// </summary>
         public double LL {
             get { return this.lL.Value; }
             set {
                 this.lL = new PhysicalQuantity(value, this.lL.Unit);
                 this.OnPropertyChanged("LL");
             }
         }

         public double LEsr {
             get { return this.lEsr.Value; }
             set {
                 this.lEsr = new PhysicalQuantity(value, this.lEsr.Unit);
                 this.OnPropertyChanged("LEsr");
             }
         }
            
         public double CinC {
             get { return this.cinC.Value; }
             set {
                 this.cinC = new PhysicalQuantity(value, this.cinC.Unit);
                 this.OnPropertyChanged("CinC");
             }
         }

         public double CinEsr {
             get { return this.cinEsr.Value; }
             set {
                 this.cinEsr = new PhysicalQuantity(value, this.cinEsr.Unit);
                 this.OnPropertyChanged("CinEsr");
             }
         }

         public double CoutC {
             get { return this.coutC.Value; }
             set {
                 this.coutC = new PhysicalQuantity(value, this.coutC.Unit);
                 this.OnPropertyChanged("CoutC");
             }
         }

         public double CoutEsr {
             get { return this.coutEsr.Value; }
             set {
                 this.coutEsr = new PhysicalQuantity(value, this.coutEsr.Unit);
                 this.OnPropertyChanged("CoutEsr");
             }
         }

         public double CsepicC {
             get { return this.cSepicC.Value; }
             set {
                 this.cSepicC = new PhysicalQuantity(value, this.cSepicC.Unit);
                 this.OnPropertyChanged("CsepicC");
             }
         }

         public double CsepicEsr {
             get { return this.cSepicEsr.Value; }
             set {
                 this.cSepicEsr = new PhysicalQuantity(value, this.cSepicEsr.Unit);
                 this.OnPropertyChanged("CsepicEsr");
             }
         }

         public double Rswcs {
             get { return this.rswcs.Value; }
             set {
                 this.rswcs = new PhysicalQuantity(value, this.rswcs.Unit);
                 this.OnPropertyChanged("Rswcs");
             }
         }

    }
}
