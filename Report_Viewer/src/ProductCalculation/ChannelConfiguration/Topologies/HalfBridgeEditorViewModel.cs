/*
 * Edits a half-bridge topology with two parts, T1 and T2, and each part holds a product, a channel
 * number and an Rthja quantity. SetData copies a HalfBridgeTopologyDTO into private fields. It
 * matches each stored product against SubProducts to find the selected entry, then raises change
 * notifications so bound views refresh. The bound properties write back into those same fields,
 * and GetTopology packs the fields into a new DTO. The last DTO given to SetData is kept, so
 * SetReadOnly can drop edits by reloading it before it locks the editor.
 */
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System.Collections.Generic;
using System.Linq;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class HalfBridgeEditorViewModel : DefaultTopologyEditorViewModel
    {
        /// <summary>
        /// Holds both value and unit, but the RthjaT1 property exposes only the value.
        /// </summary>
        private PhysicalQuantity rthjaT1;

        /// <summary>
        /// GetTopology writes this out as T1. It is filled both from the loaded DTO and from the
        /// SelectedT1 setter.
        /// </summary>
        private ProductInfo t1;

        private int selectedT1ChannelNumber;

        private ProductDataDTO selectedT1;

        private List<int> t1Channels;

        private PhysicalQuantity rthjaT2;

        private ProductInfo t2;

        private int selectedT2ChannelNumber;

        private ProductDataDTO selectedT2;

        private string id;

        private bool readOnly;

        /// <summary>
        /// Holds the last DTO passed to SetData. GetTopology does not update it, so SetReadOnly
        /// always goes back to this one.
        /// </summary>
        private HalfBridgeTopologyDTO topologyDTO;

        public HalfBridgeEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, HalfBridgeTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // Runs once the base constructor has finished, so the SubProducts lookups in SetData
            // see the base's state.
            this.SetData(topologyDTO);
        }

        public void SetReadOnly()
        {
            // Reloading first discards unsaved edits, so a locked editor shows the stored topology
            // rather than what was typed.
            this.SetData(this.topologyDTO);
            this.ReadOnly = true;
        }

        public void SetEditable()
        {
            // Only unlocks; the fields keep their current values.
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

        public double RthjaT2
        {
            get
            {
                return this.rthjaT2.Value;
            }

            set
            {
                // Only the number changes and the stored unit is kept without conversion: setting
                // 60 on a quantity of 50 in some unit gives 60 in that same unit.
                this.rthjaT2 = new PhysicalQuantity(value, this.rthjaT2.Unit);
                this.OnPropertyChanged("RthjaT2");
            }
        }

        public ProductDataDTO SelectedT2
        {
            get
            {
                return this.selectedT2;
            }

            set
            {
                this.selectedT2 = value;

                if (value != null)
                {
                    // Channels are numbered from 1, so a product with ChannelCount 2 offers [1,
                    // 2].
                    this.T2Channels = this.GetChannelsOfProduct(value.ChannelCount);

                    // t1 and t2 are set here and from the stored DTO. If no sub-product
                    // matches, the selection becomes null and t2 keeps the DTO's value.
                    this.t2 = this.selectedT2.ProductInfo;

                    // A channel number of 0 is treated as unset, so with channels [1, 2] it
                    // becomes 1. A nonzero choice is kept as is.
                    if (this.SelectedT2ChannelNumber == 0 && this.T2Channels.Any())
                    {
                        this.SelectedT2ChannelNumber = this.T2Channels.FirstOrDefault();
                    }
                }

                // Raised even for null, and then T2Channels and t2 keep their previous values.
                this.OnPropertyChanged("SelectedT2");
            }
        }

        private List<int> t2Channels;

        public List<int> T2Channels
        {
            get
            {
                return t2Channels;
            }

            set
            {
                this.t2Channels = value;
                this.OnPropertyChanged("T2Channels");
            }
        }

        public int SelectedT2ChannelNumber
        {
            get
            {
                return this.selectedT2ChannelNumber;
            }

            set
            {
                this.selectedT2ChannelNumber = value;
                this.OnPropertyChanged("SelectedT2ChannelNumber");
            }
        }

        public double RthjaT1
        {
            get
            {
                return this.rthjaT1.Value;
            }

            set
            {
                this.rthjaT1 = new PhysicalQuantity(value, this.rthjaT1.Unit);
                this.OnPropertyChanged("RthjaT1");
            }
        }

        public ProductDataDTO SelectedT1
        {
            get
            {
                return this.selectedT1;
            }

            set
            {
                this.selectedT1 = value;

                // Unlike SelectedT2, this setter picks no default channel, so
                // SelectedT1ChannelNumber can stay 0.
                if (value != null)
                {
                    this.T1Channels = this.GetChannelsOfProduct(value.ChannelCount);

                    this.t1 = this.selectedT1.ProductInfo;
                }

                this.OnPropertyChanged("SelectedT1");
            }
        }

        public List<int> T1Channels
        {
            get
            {
                return t1Channels;
            }

            set
            {
                this.t1Channels = value;
                this.OnPropertyChanged("T1Channels");
            }
        }

        public int SelectedT1ChannelNumber
        {
            get
            {
                return this.selectedT1ChannelNumber;
            }

            set
            {
                this.selectedT1ChannelNumber = value;
                this.OnPropertyChanged("SelectedT1ChannelNumber");
            }
        }

        /// <summary>
        /// Returns 1 through channelCount in order, and a count of zero or less gives an empty
        /// list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            var channels = new List<int>();
            for (int i = 1; i <= channelCount; i++)
            {
                channels.Add(i);
            }

            return channels;
        }

        public void SetData(HalfBridgeTopologyDTO topologyDTO)
        {
            this.id = topologyDTO.Id;

            this.topologyDTO = topologyDTO;

            this.t1 = topologyDTO.T1;
            // FirstOrDefault yields null when no sub-product matches. The setter then leaves t1 as
            // the stored T1 assigned on the line above.
            this.SelectedT1 = this.SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            // Written straight to the field, so no notification is raised until UpdateGui.
            this.selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;

            this.t2 = topologyDTO.T2;
            this.SelectedT2 = this.SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
            // Assigned after SelectedT2, so the stored channel replaces the first channel the
            // setter may have picked when the old number was 0.
            this.selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;

            // The fields take the stored quantities whole, so the stored units are kept.
            this.rthjaT1 = topologyDTO.RthjaT1;

            this.rthjaT2 = topologyDTO.RthjaT2;

            // Notifies the value and selection properties written above. The channel lists were
            // already announced by the selection setters, and ReadOnly is not raised here.
            this.UpdateGui();
        }

        private void UpdateGui()
        {
            this.OnPropertyChanged("RthjaT1");
            this.OnPropertyChanged("RthjaT2");
            this.OnPropertyChanged("SelectedT1");
            this.OnPropertyChanged("SelectedT1ChannelNumber");
            this.OnPropertyChanged("SelectedT2");
            this.OnPropertyChanged("SelectedT2ChannelNumber");
        }

        public HalfBridgeTopologyDTO GetTopology()
        {
            // Each call builds a new DTO from the current fields, and Id is carried over unchanged
            // from the loaded DTO.
            var halfBridgeTopologyDto = new HalfBridgeTopologyDTO
            {
                Id = this.id,
                
                T1 = this.t1,
                T1ChannelNumber = this.selectedT1ChannelNumber,
                
                T2 = this.t2,
                T2ChannelNumber = this.selectedT2ChannelNumber,

                RthjaT1 = this.rthjaT1,
                RthjaT2 = this.rthjaT2
            };

            return halfBridgeTopologyDto;
        }
    }
}
