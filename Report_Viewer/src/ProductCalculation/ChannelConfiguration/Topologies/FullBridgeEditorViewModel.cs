/*
 * Holds the editable values of a FullBridge topology with four positions, T1 to T4. Each position
 * has an Rthja value, a product chosen from SubProducts, that product's channel list and a
 * selected channel. SetData copies a FullBridgeTopologyDTO into the fields, matches each stored
 * product against SubProducts, then notifies the view; GetTopology builds a new DTO from the same
 * fields. Each SelectedTn setter rebuilds the 1-based channel list, keeps the current channel if
 * it is still in range, and records the product's ProductInfo as Tn. SetReadOnly reloads the last
 * DTO before locking the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class FullBridgeEditorViewModel : DefaultTopologyEditorViewModel
    {

        /// <summary>
        /// Each position n uses five fields: the Rthja value, the ProductInfo written back as Tn,
        /// the channel number, the selected product and the channel list.
        /// </summary>
        private PhysicalQuantity rthjaT1;
        private ProductInfo t1;
        private int selectedT1ChannelNumber;
        private ProductDataDTO selectedT1;
        private List<int> t1Channels;
        private PhysicalQuantity rthjaT2;
        private ProductInfo t2;
        private int selectedT2ChannelNumber;
        private ProductDataDTO selectedT2;
        private List<int> t2Channels;
        private PhysicalQuantity rthjaT3;
        private ProductInfo t3;
        private int selectedT3ChannelNumber;
        private ProductDataDTO selectedT3;
        private List<int> t3Channels;
        private PhysicalQuantity rthjaT4;
        private ProductInfo t4;
        private int selectedT4ChannelNumber;
        private ProductDataDTO selectedT4;
        private List<int> t4Channels;
        private string id;
        private bool readOnly;
        /// <summary>
        /// Holds the DTO last given to SetData; SetReadOnly reloads from it.
        /// </summary>
        private FullBridgeTopologyDTO topologyDTO;

        public FullBridgeEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, FullBridgeTopologyDTO topologyDTO,
            TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos) : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // Runs after the base constructor has filled SubProducts, which SetData searches.
            SetData(topologyDTO);
        }

        public void SetReadOnly()
        {
            // Reloads the stored record first, so unsaved edits are dropped when the view locks.
            SetData(topologyDTO);
            ReadOnly = true;
        }

        public void SetEditable()
        {
            // Only clears the flag; the field values are left as they are.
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

        public double RthjaT4
        {
            get { return rthjaT4.Value; }
            set
            {
                // Only the magnitude changes and the unit loaded from the DTO is reused; setting
                // 40 stores 40 in that unit.
                rthjaT4 = new PhysicalQuantity(value, rthjaT4.Unit);
                OnPropertyChanged("RthjaT4");
            }
        }

        public ProductDataDTO SelectedT4
        {
            get
            {
                return selectedT4;
            }

            set
            {
                // A null value is stored too, but it leaves T4Channels, the channel number and t4
                // unchanged.
                selectedT4 = value;
                if (value != null)
                {
                    T4Channels = GetChannelsOfProduct(value.ChannelCount);
                    // If the current channel is outside 1..ChannelCount, it falls back to 1, or to
                    // 0 when the product has no channels. For example, channel 4 with a
                    // two-channel product becomes 1.
                    if (!T4Channels.Contains(selectedT4ChannelNumber)) SelectedT4ChannelNumber = T4Channels.FirstOrDefault();
                    // GetTopology writes this ProductInfo as T4, so the last non-null selection
                    // takes the place of the loaded record's value.
                    t4 = selectedT4.ProductInfo;
                }
                OnPropertyChanged("SelectedT4");
            }
        }

        public List<int> T4Channels
        {
            get { return t4Channels; }
            set
            {
                t4Channels = value;
                OnPropertyChanged("T4Channels");
            }
        }

        public int SelectedT4ChannelNumber
        {
            get { return selectedT4ChannelNumber; }
            set
            {
                // Not checked against T4Channels; any value goes straight into GetTopology.
                selectedT4ChannelNumber = value;
                OnPropertyChanged("SelectedT4ChannelNumber");
            }
        }

        public double RthjaT3
        {
            get { return rthjaT3.Value; }
            set
            {
                rthjaT3 = new PhysicalQuantity(value, rthjaT3.Unit);
                OnPropertyChanged("RthjaT3");
            }
        }

        public ProductDataDTO SelectedT3
        {
            get
            {
                return selectedT3;
            }

            set
            {
                // Same rules as SelectedT4, applied to the T3 fields: null is stored without
                // touching the channels, and an out-of-range channel falls back to the first one.
                selectedT3 = value;
                if (value != null)
                {
                    T3Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T3Channels.Contains(selectedT3ChannelNumber)) SelectedT3ChannelNumber = T3Channels.FirstOrDefault();
                    t3 = selectedT3.ProductInfo;
                }
                OnPropertyChanged("SelectedT3");
            }
        }

        public List<int> T3Channels
        {
            get { return t3Channels; }
            set
            {
                t3Channels = value;
                OnPropertyChanged("T3Channels");
            }
        }

        public int SelectedT3ChannelNumber
        {
            get { return selectedT3ChannelNumber; }
            set
            {
                selectedT3ChannelNumber = value;
                OnPropertyChanged("SelectedT3ChannelNumber");
            }
        }

        public double RthjaT2
        {
            get { return rthjaT2.Value; }
            set
            {
                rthjaT2 = new PhysicalQuantity(value, rthjaT2.Unit);
                OnPropertyChanged("RthjaT2");
            }
        }

        public ProductDataDTO SelectedT2
        {
            get
            {
                return selectedT2;
            }

            set
            {
                // Same rules as SelectedT4, applied to the T2 fields.
                selectedT2 = value;
                if (value != null)
                {
                    T2Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T2Channels.Contains(selectedT2ChannelNumber)) SelectedT2ChannelNumber = T2Channels.FirstOrDefault();
                    t2 = selectedT2.ProductInfo;
                }
                OnPropertyChanged("SelectedT2");
            }
        }

        public List<int> T2Channels
        {
            get { return t2Channels; }
            set
            {
                t2Channels = value;
                OnPropertyChanged("T2Channels");
            }
        }

        public int SelectedT2ChannelNumber
        {
            get { return selectedT2ChannelNumber; }
            set
            {
                selectedT2ChannelNumber = value;
                OnPropertyChanged("SelectedT2ChannelNumber");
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

        public ProductDataDTO SelectedT1
        {
            get
            {
                return selectedT1;
            }

            set
            {
                // Same rules as SelectedT4, applied to the T1 fields.
                selectedT1 = value;
                if (value != null)
                {
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    t1 = selectedT1.ProductInfo;
                }
                OnPropertyChanged("SelectedT1");
            }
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
                selectedT1ChannelNumber = value;
                OnPropertyChanged("SelectedT1ChannelNumber");
            }
        }

        /// <summary>
        /// Numbering is 1-based: a count of 4 gives [1, 2, 3, 4], and a count of 0 or less gives an
        /// empty list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            var result = new List<int>();

            for (int index = 1; index <= channelCount; index++)
                result.Add(index);

            return result;
        }

        /// <summary>
        /// The Rthja values are copied whole from the DTO, so each one takes the DTO's unit as
        /// well as its magnitude.
        /// </summary>
        public void SetData(FullBridgeTopologyDTO topologyDTO)
        {
            // Kept so SetReadOnly can restore this record.
            this.topologyDTO = topologyDTO;
            id = topologyDTO.Id;

            // Written to the fields so the unit is kept; the notifications come from UpdateGui.
            rthjaT1 = topologyDTO.RthjaT1;
            rthjaT2 = topologyDTO.RthjaT2;
            rthjaT3 = topologyDTO.RthjaT3;
            rthjaT4 = topologyDTO.RthjaT4;

            // The match uses ProductInfo.Equals on the whole object, not on Id as in the SEPIC
            // editor. With no match the selection becomes null and the record's t1 stays.
            t1 = topologyDTO.T1;
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            // Set after the selection, so the record's channel replaces any fallback chosen by the
            // setter. The setter's range check compared against the channel left by the previous
            // record.
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;

            t2 = topologyDTO.T2;
            SelectedT2 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
            // T2 to T4 follow the same order: the record's ProductInfo first, then the selection,
            // then the stored channel.
            selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;

            t3 = topologyDTO.T3;
            SelectedT3 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T3));
            selectedT3ChannelNumber = topologyDTO.T3ChannelNumber;

            t4 = topologyDTO.T4;
            SelectedT4 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T4));
            selectedT4ChannelNumber = topologyDTO.T4ChannelNumber;
            // Raised once, after all four positions are loaded.
            UpdateGui();
        }

        /// <summary>
        /// Notifies the Rthja values and channel numbers that SetData wrote straight to the fields;
        /// the selection properties have already raised their own notifications.
        /// </summary>
        private void UpdateGui()
        {
            OnPropertyChanged("RthjaT1");
            OnPropertyChanged("RthjaT2");
            OnPropertyChanged("RthjaT3");
            OnPropertyChanged("RthjaT4");

            OnPropertyChanged("SelectedT1");
            OnPropertyChanged("SelectedT1ChannelNumber");
            OnPropertyChanged("SelectedT2");
            OnPropertyChanged("SelectedT2ChannelNumber");
            OnPropertyChanged("SelectedT3");
            OnPropertyChanged("SelectedT3ChannelNumber");
            OnPropertyChanged("SelectedT4");
            OnPropertyChanged("SelectedT4ChannelNumber");
        }

        public FullBridgeTopologyDTO GetTopology()
        {
            // Each PhysicalQuantity goes out with the unit loaded by SetData. Each Tn is the
            // ProductInfo from the last non-null selection, or the record's value if no selection
            // matched. Channel numbers are passed as stored, without a range check.
            return new FullBridgeTopologyDTO
            {
                Id = id,
                T1 = t1,
                T1ChannelNumber = selectedT1ChannelNumber,
                T2 = t2,
                T2ChannelNumber = selectedT2ChannelNumber,
                T3 = t3,
                T3ChannelNumber = selectedT3ChannelNumber,
                T4 = t4,
                T4ChannelNumber = selectedT4ChannelNumber,
                RthjaT1 = rthjaT1,
                RthjaT2 = rthjaT2,
                RthjaT3 = rthjaT3,
                RthjaT4 = rthjaT4
            };
        }
    }
}
