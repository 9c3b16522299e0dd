/*
 * Loads a stored synchronous boost record into private fields through SetData, exposes those
 * fields as change-notifying properties for binding, and builds a fresh record from them in
 * GetTopology. The constructor calls SetData once, and SetReadOnly calls it again with the last
 * loaded record before locking. Choosing a transistor rebuilds its channel list and may move its
 * channel number. SetData then writes the stored channel numbers back into the fields and raises
 * every change event at the end through UpdateGui. Numeric setters replace only the number of a
 * PhysicalQuantity, so units come from the loaded record.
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
    /// <summary>
    /// Editor for the synchronous boost topology. It covers inductor, capacitors, diode, switching
    /// frequency, shunt and the two transistors, and every quantity keeps its loaded unit.
    /// </summary>
    public class SyncBoostBatterieCurrentEditorViewModel : DefaultTopologyEditorViewModel
    {
        private PhysicalQuantity cinC;

        private PhysicalQuantity cinEsr;

        private PhysicalQuantity coutC;

        private PhysicalQuantity coutEsr;

        private PhysicalQuantity lEsr;

        private PhysicalQuantity lL;

        private PhysicalQuantity rshuntR;

        private PhysicalQuantity rswcs;

        /// <summary>
        /// GetTopology writes this product back. It follows the selection when one is made, and
        /// otherwise keeps the value SetData took from the record.
        /// </summary>
        private ProductInfo t1;

        /// <summary>
        /// Zero stands for no channel, because GetChannelsOfProduct numbers channels from 1.
        /// </summary>
        private int selectedT1ChannelNumber;

        /// <summary>
        /// Entry from SubProducts that is bound to the picker. It is null when the stored product
        /// has no match in SubProducts.
        /// </summary>
        private ProductDataDTO selectedT1;

        /// <summary>
        /// Built only by the SelectedT1 setter, so it stays null until a non-null product is
        /// selected.
        /// </summary>
        private List<int> t1Channels;

        private PhysicalQuantity rthjaT1;

        private PhysicalQuantity fsw;

        private ProductInfo t2;

        private int selectedT2ChannelNumber;

        private ProductDataDTO selectedT2;

        private List<int> t2Channels;

        private PhysicalQuantity rthjaT2;

        private PhysicalQuantity d1Crt;

        private PhysicalQuantity d1R;

        private PhysicalQuantity d1Vf;

        /// <summary>
        /// Copied from the loaded record in SetData and written into every record that GetTopology
        /// returns.
        /// </summary>
        private string id;

        private bool readOnly;

        /// <summary>
        /// Last record passed to SetData, and the one SetReadOnly reloads. GetTopology never
        /// assigns it, so edits do not reach it.
        /// </summary>
        private SyncBoostBatterieCurrentTopologyDTO topologyDTO;

        public SyncBoostBatterieCurrentEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, SyncBoostBatterieCurrentTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // SetData needs SubProducts from the base constructor to find T1 and T2.
            this.SetData(topologyDTO);
        }

        public void SetReadOnly()
        {
            // The stored DTO is reloaded, so edits not taken through GetTopology are lost when the
            // editor locks.
            this.SetData(this.topologyDTO);
            this.ReadOnly = true;
        }

        /// <summary>
        /// Only clears the flag. The values shown stay as they are, with no reload.
        /// </summary>
        public void SetEditable()
        {
            this.ReadOnly = false;
        }

        /// <summary>
        /// No setter in this class checks this flag, so it limits editing only through what binds
        /// to it.
        /// </summary>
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

        /// <summary>
        /// Setting this replaces T2Channels and may change SelectedT2ChannelNumber before the
        /// SelectedT2 event fires.
        /// </summary>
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
                    // A chosen channel number that the new product lacks moves to its first
                    // channel; SetData writes the stored number back afterwards.
                    this.T2Channels = this.GetChannelsOfProduct(value.ChannelCount);
                    if (!this.T2Channels.Contains(this.selectedT2ChannelNumber)) this.SelectedT2ChannelNumber = this.T2Channels.FirstOrDefault();

                    // t2 changes only for a non-null product. If SubProducts has no match,
                    // GetTopology returns the t2 that SetData took from the record.
                    this.t2 = this.selectedT2.ProductInfo;
                }

                // Raised for null too, so a cleared selection reaches the binding while T2Channels
                // and t2 keep their earlier values.
                this.OnPropertyChanged("SelectedT2");
            }
        }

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

        /// <summary>
        /// Stores and notifies only. It does not check that the number is in T2Channels.
        /// </summary>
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

        public ProductDataDTO SelectedT1
        {
            get
            {
                return this.selectedT1;
            }

            set
            {
                this.selectedT1 = value;

                if (value != null)
                {
                    this.T1Channels = this.GetChannelsOfProduct(value.ChannelCount);
                    // Example: a current number of 3 and a new product with ChannelCount 2 give
                    // channels 1 and 2, so the number moves to 1. A product with no channels gives
                    // an empty list, and FirstOrDefault yields 0.
                    if (!this.T1Channels.Contains(this.selectedT1ChannelNumber)) this.SelectedT1ChannelNumber = this.T1Channels.FirstOrDefault();

                    // Only a non-null choice updates t1.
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
        /// Returns a new list on each call, so assigning it to T1Channels or T2Channels swaps the
        /// whole collection and raises one change event.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            var channels = new List<int>();
            // Channels are numbered from 1 up to ChannelCount. A count of zero gives an empty
            // list.
            for (int i = 1; i <= channelCount; i++)
            {
                channels.Add(i);
            }

            return channels;
        }

        public double D1Vf
        {
            get
            {
                return this.d1Vf.Value;
            }

            set
            {
                // Every value setter keeps the unit already in its field, so SetData must run
                // before any setter.
                this.d1Vf = new PhysicalQuantity(value, this.d1Vf.Unit);
                this.OnPropertyChanged("D1Vf");
            }
        }

        public double D1R
        {
            get
            {
                return this.d1R.Value;
            }

            set
            {
                this.d1R = new PhysicalQuantity(value, this.d1R.Unit);
                this.OnPropertyChanged("D1R");
            }
        }

        public double D1Crt
        {
            get
            {
                return this.d1Crt.Value;
            }

            set
            {
                this.d1Crt = new PhysicalQuantity(value, this.d1Crt.Unit);
                this.OnPropertyChanged("D1Crt");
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

        public double RthjaT2
        {
            get
            {
                return this.rthjaT2.Value;
            }

            set
            {
                this.rthjaT2 = new PhysicalQuantity(value, this.rthjaT2.Unit);
                this.OnPropertyChanged("RthjaT2");
            }
        }

        public double Fsw
        {
            get
            {
                return this.fsw.Value;
            }

            set
            {
                this.fsw = new PhysicalQuantity(value, this.fsw.Unit);
                this.OnPropertyChanged("Fsw");
            }
        }

        public double RshuntR
        {
            get
            {
                return this.rshuntR.Value;
            }

            set
            {
                this.rshuntR = new PhysicalQuantity(value, this.rshuntR.Unit);
                this.OnPropertyChanged("RshuntR");
            }
        }

        public void SetData(SyncBoostBatterieCurrentTopologyDTO topologyDTO)
        {
            this.topologyDTO = topologyDTO;

            // The quantity fields are written directly and not through their setters, so no event
            // fires for them until UpdateGui.
            this.lL = topologyDTO.LL;
            this.lEsr = topologyDTO.LEsr;
            this.cinC = topologyDTO.CinC;
            this.cinEsr = topologyDTO.CinEsr;
            this.coutC = topologyDTO.CoutC;
            this.coutEsr = topologyDTO.CoutEsr;
            this.rswcs = topologyDTO.Rswcs;
            this.d1Vf = topologyDTO.D1Vf;
            this.d1R = topologyDTO.D1R;
            this.d1Crt = topologyDTO.D1Crt;
            this.rthjaT1 = topologyDTO.RthjaT1;
            this.fsw = topologyDTO.Fsw;

            // The setter rebuilds the channel list. The stored channel number is then written to
            // the field so no event fires, and UpdateGui raises it later.
            this.t1 = topologyDTO.T1;
            // With no match, SelectedT1 becomes null, T1Channels keeps any list from an earlier
            // load, and t1 stays as the record's value assigned just above.
            this.SelectedT1 = this.SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            // The setter compared the new channel list with the previous number, not the stored
            // one. Example: a stored 0, a previous 0 and a two-channel product make the setter
            // pick 1, and this line puts 0 back.
            this.selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            // rthjaT1 was already set above from the same DTO, so this second assignment changes
            // nothing.
            this.rthjaT1 = topologyDTO.RthjaT1;


            this.t2 = topologyDTO.T2;
            // Same steps as for T1: match against SubProducts, then the stored channel number
            // overrides whatever the setter chose.
            this.SelectedT2 = this.SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
            this.selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;
            this.rthjaT2 = topologyDTO.RthjaT2;

            // None of these plain field writes reads another field, so their order among
            // themselves does not change the result.
            this.rshuntR = topologyDTO.RshuntR;

            // Id is kept so the DTO GetTopology builds stands for the same stored topology.
            this.id = topologyDTO.Id;

            // Runs last so the events report the final field values, not the passing ones the
            // selection setters raised.
            this.UpdateGui();
        }

        /// <summary>
        /// T1Channels and T2Channels are not listed here because their setters raise their own
        /// events whenever SetData matches a product.
        /// </summary>
        private void UpdateGui()
        {
            // The notifications cover every edited property. Each name must match a property on
            // this class, or the binding for that property is not refreshed.
            this.OnPropertyChanged("LL");
            this.OnPropertyChanged("LEsr");
            this.OnPropertyChanged("CinC");
            this.OnPropertyChanged("CinEsr");
            this.OnPropertyChanged("CoutC");
            this.OnPropertyChanged("CoutEsr");
            this.OnPropertyChanged("D1Vf");
            this.OnPropertyChanged("D1R");
            this.OnPropertyChanged("D1Crt");
            this.OnPropertyChanged("SelectedT1");
            this.OnPropertyChanged("SelectedT1ChannelNumber");
            this.OnPropertyChanged("RthjaT1");
            this.OnPropertyChanged("Fsw");
            this.OnPropertyChanged("Rswcs");
            this.OnPropertyChanged("SelectedT2");
            this.OnPropertyChanged("SelectedT2ChannelNumber");
            this.OnPropertyChanged("RthjaT2");
            this.OnPropertyChanged("RshuntR");
        }

        /// <summary>
        /// t1 and t2 come from the matched selection or else from the loaded record. Channel
        /// numbers come straight from the fields, so a 0 that was stored or set is returned as 0.
        /// </summary>
        public SyncBoostBatterieCurrentTopologyDTO GetTopology()
        {
            // All quantities go back as whole PhysicalQuantity values, so each unit loaded from
            // the stored DTO comes back unchanged.
            var syncBoostBatterieCurrentTopologyDTO = new SyncBoostBatterieCurrentTopologyDTO
            {
                Id = this.id,
                LL = this.lL,
                LEsr = this.lEsr,

                CinC = this.cinC,
                CinEsr = this.cinEsr,

                CoutC = this.coutC,
                CoutEsr = this.coutEsr,

                D1Vf = this.d1Vf,
                D1R = this.d1R,
                D1Crt = this.d1Crt,

                T1 = this.t1,
                T1ChannelNumber = this.selectedT1ChannelNumber,

                RthjaT1 = this.rthjaT1,
                Fsw = this.fsw,
                Rswcs = this.rswcs,

                T2 = this.t2,
                T2ChannelNumber = this.selectedT2ChannelNumber,
                RthjaT2 = this.rthjaT2,

                RshuntR = this.rshuntR
            };

            return syncBoostBatterieCurrentTopologyDTO;
        }

        public double LL
        {
            get
            {
                return this.lL.Value;
            }

            set
            {
                // The inductance and its ESR are edited only through these setters. The unit still
                // comes from the loaded DTO.
                this.lL = new PhysicalQuantity(value, this.lL.Unit);
                this.OnPropertyChanged("LL");
            }
        }

        public double LEsr
        {
            get
            {
                return this.lEsr.Value;
            }

            set
            {
                this.lEsr = new PhysicalQuantity(value, this.lEsr.Unit);
                this.OnPropertyChanged("LEsr");
            }
        }

        public double CinC
        {
            get
            {
                return this.cinC.Value;
            }

            set
            {
                this.cinC = new PhysicalQuantity(value, this.cinC.Unit);
                this.OnPropertyChanged("CinC");
            }
        }

        public double CinEsr
        {
            get
            {
                return this.cinEsr.Value;
            }

            set
            {
                this.cinEsr = new PhysicalQuantity(value, this.cinEsr.Unit);
                this.OnPropertyChanged("CinEsr");
            }
        }

        public double CoutC
        {
            get
            {
                return this.coutC.Value;
            }

            set
            {
                this.coutC = new PhysicalQuantity(value, this.coutC.Unit);
                this.OnPropertyChanged("CoutC");
            }
        }

        public double CoutEsr
        {
            get
            {
                return this.coutEsr.Value;
            }

            set
            {
                this.coutEsr = new PhysicalQuantity(value, this.coutEsr.Unit);
                this.OnPropertyChanged("CoutEsr");
            }
        }

        /// <summary>
        /// Loaded in SetData and raised in UpdateGui like the other quantities. GetTopology returns
        /// it unchanged unless it is set here.
        /// </summary>
        public double Rswcs
        {
            get
            {
                return this.rswcs.Value;
            }

            set
            {
                this.rswcs = new PhysicalQuantity(value, this.rswcs.Unit);
                this.OnPropertyChanged("Rswcs");
            }
        }
    }
}
