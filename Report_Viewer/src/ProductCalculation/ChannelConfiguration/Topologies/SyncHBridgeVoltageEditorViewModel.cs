/*
 * Backs an editor for a SyncHBridgeVoltageTopologyDTO record with four product slots, T1 to T4.
 * SetData copies the record into private fields and raises notifications through UpdateGui. WPF
 * bindings then edit those fields through the properties, and GetTopology assembles a new DTO from
 * the current fields. Numeric properties expose only the Value of each PhysicalQuantity and keep
 * its Unit on write. Each slot pairs a product matched from SubProducts with a 1-based channel
 * number whose choices follow that product's ChannelCount. SetReadOnly reloads the last record
 * given to SetData before locking, so edits not fetched through GetTopology are dropped.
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
    /// Relies on the base class for SubProducts, the list that slot selections are matched against,
    /// and for OnPropertyChanged.
    /// </summary>
    public class SyncHBridgeVoltageEditorViewModel : DefaultTopologyEditorViewModel {

        /// <summary>
        /// Working copies of the record's quantities. The double properties below replace only the
        /// Value and carry the Unit over, so the unit loaded by SetData stays for the whole edit.
        /// </summary>
        private PhysicalQuantity cinC;
        private PhysicalQuantity cinEsr;
        private PhysicalQuantity coutC;
        private PhysicalQuantity coutEsr;
        private PhysicalQuantity lEsr;
        private PhysicalQuantity lL;
        private PhysicalQuantity rswcs;
        /// <summary>
        /// Product that GetTopology writes back as T1. SetData loads it from the record, and it is
        /// replaced only when a non-null product is selected, so clearing SelectedT1 keeps the last
        /// product.
        /// </summary>
        private ProductInfo t1;
        private int selectedT1ChannelNumber;
        /// <summary>
        /// Bound product entry for slot T1. It is null when the record's product has no equal in
        /// SubProducts.
        /// </summary>
        private ProductDataDTO selectedT1;
        /// <summary>
        /// Channel choices 1..ChannelCount for the selected T1 product, rebuilt on each non-null
        /// selection.
        /// </summary>
        private List<int> t1Channels;
        private PhysicalQuantity rthjaT1;
        private PhysicalQuantity fsw;
        private ProductInfo t2;
        private int selectedT2ChannelNumber;
        private ProductDataDTO selectedT2;
        private List<int> t2Channels;
        private PhysicalQuantity rthjaT2;
        private ProductInfo t3;
        private int selectedT3ChannelNumber;
        private ProductDataDTO selectedT3;
        private List<int> t3Channels;
        private PhysicalQuantity rthjaT3;
        private ProductInfo t4;
        private int selectedT4ChannelNumber;
        private ProductDataDTO selectedT4;
        private List<int> t4Channels;
        private PhysicalQuantity rthjaT4;
        /// <summary>
        /// Record identity, copied in by SetData and passed back unchanged by GetTopology. No
        /// property exposes it.
        /// </summary>
        private string id;
        private bool readOnly;
        /// <summary>
        /// Last record given to SetData. SetReadOnly reloads the form from it.
        /// </summary>
        private SyncHBridgeVoltageTopologyDTO topologyDTO;

        /// <summary>
        /// The base constructor runs first, before SetData reads SubProducts to match the record's
        /// products.
        /// </summary>
        public SyncHBridgeVoltageEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, SyncHBridgeVoltageTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos) {
            SetData(topologyDTO);
        }




        /// <summary>
        /// Selecting a product rebuilds T4Channels and keeps the current channel number if the new
        /// product has it; otherwise it moves to the first channel. Example: with channel 3
        /// selected, a product with ChannelCount 2 gives T4Channels [1, 2] and channel 1. A
        /// ChannelCount of 0 gives an empty list and channel 0. Setting null changes only
        /// selectedT4 and leaves t4, the channel list and the number as they were.
        /// </summary>
        public ProductDataDTO SelectedT4 {
            get { return this.selectedT4; }
            set {
                this.selectedT4 = value;
                if (value != null) {
                    T4Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T4Channels.Contains(selectedT4ChannelNumber)) SelectedT4ChannelNumber = T4Channels.FirstOrDefault();
                    // t4 follows the selection so that GetTopology writes the chosen product.
                    this.t4 = this.selectedT4.ProductInfo;
                }
                this.OnPropertyChanged("SelectedT4");
            }
        }

        public List<int> T4Channels {
            get { return this.t4Channels; }
            set {
                this.t4Channels = value;
                this.OnPropertyChanged("T4Channels");
            }
        }

        /// <summary>
        /// Stored without checking it against T4Channels. SetData also writes the field directly.
        /// </summary>
        public int SelectedT4ChannelNumber {
            get { return this.selectedT4ChannelNumber; }
            set {

                this.selectedT4ChannelNumber = value;
                this.OnPropertyChanged("SelectedT4ChannelNumber");
            }
        }

        /// <summary>
        /// Same selection rules as SelectedT4, applied to slot T3.
        /// </summary>
        public ProductDataDTO SelectedT3 {
            get { return this.selectedT3; }
            set {
                this.selectedT3 = value;
                if (value != null) {
                    T3Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T3Channels.Contains(selectedT3ChannelNumber)) SelectedT3ChannelNumber = T3Channels.FirstOrDefault();
                    this.t3 = this.selectedT3.ProductInfo;
                }
                this.OnPropertyChanged("SelectedT3");
            }
        }

        public List<int> T3Channels {
            get { return this.t3Channels; }
            set {
                this.t3Channels = value;
                this.OnPropertyChanged("T3Channels");
            }
        }

        public int SelectedT3ChannelNumber {
            get { return this.selectedT3ChannelNumber; }
            set {

                this.selectedT3ChannelNumber = value;
                this.OnPropertyChanged("SelectedT3ChannelNumber");
            }
        }

        /// <summary>
        /// Same selection rules as SelectedT4, applied to slot T2.
        /// </summary>
        public ProductDataDTO SelectedT2 {
            get { return this.selectedT2; }
            set {
                this.selectedT2 = value;
                if (value != null) {
                    T2Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T2Channels.Contains(selectedT2ChannelNumber)) SelectedT2ChannelNumber = T2Channels.FirstOrDefault();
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

        public int SelectedT2ChannelNumber {
            get { return this.selectedT2ChannelNumber; }
            set {

                this.selectedT2ChannelNumber = value;
                this.OnPropertyChanged("SelectedT2ChannelNumber");
            }
        }

        /// <summary>
        /// Same selection rules as SelectedT4, applied to slot T1.
        /// </summary>
        public ProductDataDTO SelectedT1 {
            get { return this.selectedT1; }
            set {
                this.selectedT1 = value;
                if (value != null) {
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
        /// Builds the 1-based list of channel numbers for a product. A channelCount of 4 gives [1,
        /// 2, 3, 4]; zero or a negative count gives an empty list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount) {
            List<int> channelNumbers = new List<int>();
            for(int i = 1; i <= channelCount; i++) {
                channelNumbers.Add(i);
            }
            return channelNumbers;
        }

         /// <summary>
         /// Discards unsaved edits by reloading the last record passed to SetData, then locks the
         /// form. The reload raises notifications for every restored value.
         /// </summary>
         public void SetReadOnly() {
             SetData(this.topologyDTO);
             ReadOnly = true;
         }

         /// <summary>
         /// Only unlocks the form; current values are kept.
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
         /// Replaces only the number, and the unit stays that of the quantity loaded by SetData.
         /// Example: a stored 40 in its unit, set to 55, becomes 55 in the same unit.
         /// </summary>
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

         public double RthjaT3 {
             get { return this.rthjaT3.Value; }
             set {
                 this.rthjaT3 = new PhysicalQuantity(value, this.rthjaT3.Unit);
                 this.OnPropertyChanged("RthjaT3");
             }
         }

         public double RthjaT4 {
             get { return this.rthjaT4.Value; }
             set {
                 this.rthjaT4 = new PhysicalQuantity(value, this.rthjaT4.Unit);
                 this.OnPropertyChanged("RthjaT4");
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
         /// Copies every value of the record into the fields, mostly bypassing the property
         /// setters, then raises notifications in one pass through UpdateGui. Only the SelectedTn
         /// setters run, because they also rebuild each slot's channel list.
         /// </summary>
         public void SetData(SyncHBridgeVoltageTopologyDTO topologyDTO) {
             this.topologyDTO = topologyDTO;
             this.id = topologyDTO.Id;
             this.lL = topologyDTO.LL;
             this.lEsr = topologyDTO.LEsr;
             this.cinC = topologyDTO.CinC;
             this.cinEsr = topologyDTO.CinEsr;
             this.coutC = topologyDTO.CoutC;
             this.coutEsr = topologyDTO.CoutEsr;
             this.rswcs = topologyDTO.Rswcs;
             // A product is matched by ProductInfo equality against SubProducts. If there is no
             // match, the selection becomes null and t1 keeps the record's value.
             this.t1 = topologyDTO.T1;
             this.SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
             // Assigned after SelectedT1 so that the record's channel number replaces any reset
             // the setter made. Example: with a previous number of 5 and a matched product of 2
             // channels, the setter picks 1, and then this assignment restores the record's value.
             this.selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
             this.rthjaT1 = topologyDTO.RthjaT1;
             this.fsw = topologyDTO.Fsw;
             this.t2 = topologyDTO.T2;
             this.SelectedT2 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
             this.selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;
             this.rthjaT2 = topologyDTO.RthjaT2;
             this.t3 = topologyDTO.T3;
             this.SelectedT3 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T3));
             this.selectedT3ChannelNumber = topologyDTO.T3ChannelNumber;
             this.rthjaT3 = topologyDTO.RthjaT3;
             this.t4 = topologyDTO.T4;
             this.SelectedT4 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T4));
             this.selectedT4ChannelNumber = topologyDTO.T4ChannelNumber;
             this.rthjaT4 = topologyDTO.RthjaT4;
             // Needed because the fields above were written directly and raised nothing.
             UpdateGui();
         }

         /// <summary>
         /// Raises a change for every bound value that SetData loads. The TnChannels lists are not
         /// in this set, because the SelectedTn setters already raised them when a product matched.
         /// </summary>
         private void UpdateGui() {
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
             OnPropertyChanged("SelectedT3");
             OnPropertyChanged("SelectedT3ChannelNumber");
             OnPropertyChanged("RthjaT3");
             OnPropertyChanged("SelectedT4");
             OnPropertyChanged("SelectedT4ChannelNumber");
             OnPropertyChanged("RthjaT4");
         }

         /// <summary>
         /// Builds a fresh record from the current fields rather than returning the instance held
         /// in topologyDTO. T1 to T4 come from the tn fields, which hold either the last non-null
         /// selection or the loaded product.
         /// </summary>
         public SyncHBridgeVoltageTopologyDTO GetTopology() {
             return new SyncHBridgeVoltageTopologyDTO {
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
                 T3 = this.t3,
                 T3ChannelNumber = this.selectedT3ChannelNumber,
                 RthjaT3 = this.rthjaT3,
                 T4 = this.t4,
                 T4ChannelNumber = this.selectedT4ChannelNumber,
                 RthjaT4 = this.rthjaT4
             };
         }

         /// <summary>
         /// Each property from here on reads and writes the Value of its quantity and keeps the
         /// Unit, in the same way as the Rthja properties.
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

         public double Rswcs {
             get { return this.rswcs.Value; }
             set {
                 this.rswcs = new PhysicalQuantity(value, this.rswcs.Unit);
                 this.OnPropertyChanged("Rswcs");
             }
         }


    }
}
