/*
 * Holds the editable state of a sync flyback current topology record for a view. SetData copies
 * each PhysicalQuantity, both transistor products and their channel numbers from a
 * SyncFlybackCurrentTopologyDTO into private fields. Because it writes the fields directly, it
 * then raises change notifications itself. The view edits plain doubles through properties that
 * keep each quantity's unit, and picks T1 and T2 from SubProducts, which rebuilds their channel
 * lists. GetTopology packs the current fields back into a new DTO. SetReadOnly reloads the last
 * record given to SetData before locking, so unsaved edits are dropped, while SetEditable only
 * unlocks.
 */
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System.Collections.Generic;
using System.Linq;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    /// <summary>
    /// SubProducts and OnPropertyChanged, used throughout, come from DefaultTopologyEditorViewModel
    /// rather than being declared here.
    /// </summary>
    public class SyncFlybackCurrentEditorViewModel : DefaultTopologyEditorViewModel
    {
        /// <summary>
        /// The base constructor receives the same record first, and SetData then fills every field,
        /// so the properties hold the record's values before any view reads them.
        /// </summary>
        public SyncFlybackCurrentEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, SyncFlybackCurrentTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos) 
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            SetData(topologyDTO);
        }

        /// <summary>
        /// Reloads the fields from the record last passed to SetData, discarding edits made since,
        /// and only then sets the flag, so a locked view shows the stored values.
        /// </summary>
        public void SetReadOnly()
        {
            SetData(topologyDTO);
            ReadOnly = true;
        }

        /// <summary>
        /// Unlocks without reloading, so editing continues from whatever the fields hold now.
        /// </summary>
        public void SetEditable()
        {
            ReadOnly = false;
        }

        /// <summary>
        /// Only exposed to the view; none of this class's setters read it, so code can still change
        /// values while it is true.
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }

        /// <summary>
        /// A null selection clears T2Channels and t2, so GetTopology returns no T2.
        /// </summary>
        public ProductDataDTO SelectedT2
        {
            get { return selectedT2; }
            set
            {
                selectedT2 = value;
                if (value != null)
                {
                    // The channel list is rebuilt from the product; a chosen channel number that the
                    // new product lacks moves to its first channel.
                    T2Channels = GetChannelsOfProduct(value.ChannelCount);
                    // Example: with channel 3 chosen, a two-channel product gives the list [1, 2]
                    // and the choice moves to 1; a product with zero channels gives an empty list,
                    // and FirstOrDefault then sets channel 0.
                    if (!T2Channels.Contains(selectedT2ChannelNumber)) SelectedT2ChannelNumber = T2Channels.FirstOrDefault();
                    // Only the product's ProductInfo is kept for output; GetTopology writes t2 as
                    // T2, never the ProductDataDTO itself.
                    t2 = selectedT2.ProductInfo;
                }
                else
                {
                    T2Channels = new List<int>();
                    t2 = default(ProductInfo);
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

        /// <summary>
        /// Same rules as SelectedT2: on null, T1Channels and t1 are cleared.
        /// </summary>
        public ProductDataDTO SelectedT1
        {
            get { return selectedT1; }
            set
            {
                selectedT1 = value;

                if (value != null)
                {
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    t1 = selectedT1.ProductInfo;
                }
                else
                {
                    T1Channels = new List<int>();
                    t1 = default(ProductInfo);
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
        /// Numbers channels from 1, not 0: a count of 4 gives [1, 2, 3, 4], and zero or a negative
        /// count gives an empty list.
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

        PhysicalQuantity rthjaT1;
        /// <summary>
        /// Each double property exposes only the quantity's Value; its setter builds a new
        /// PhysicalQuantity with the existing Unit, so the view changes the number but never the
        /// unit, which comes only from the last record loaded.
        /// </summary>
        public double RthjaT1
        {
            get { return rthjaT1.Value; }
            set
            {
                rthjaT1 = new PhysicalQuantity(value, rthjaT1.Unit);
                OnPropertyChanged("RthjaT1");
            }
        }

        PhysicalQuantity rthjaT2;
        public double RthjaT2
        {
            get { return rthjaT2.Value; }
            set
            {
                rthjaT2 = new PhysicalQuantity(value, rthjaT2.Unit);
                OnPropertyChanged("RthjaT2");
            }
        }

        PhysicalQuantity fsw;
        public double Fsw
        {
            get { return fsw.Value; }
            set
            {
                fsw = new PhysicalQuantity(value, fsw.Unit);
                OnPropertyChanged("Fsw");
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

        /// <summary>
        /// Plain quantities go straight into fields, while the transistors go through the
        /// SelectedT1 and SelectedT2 setters so their channel lists are rebuilt; UpdateGui then
        /// tells the view to reread everything.
        /// </summary>
        public void SetData(SyncFlybackCurrentTopologyDTO topologyDTO)
        {
            // Kept so that SetReadOnly can reload this same record later.
            this.topologyDTO = topologyDTO;
            lL = topologyDTO.LL;
            lEsr = topologyDTO.LEsr;
            lTurnsRatioN = topologyDTO.LTurnsRatioN;
            cinC = topologyDTO.CinC;
            cinEsr = topologyDTO.CinEsr;
            coutC = topologyDTO.CoutC;
            coutEsr = topologyDTO.CoutEsr;
            rswcs = topologyDTO.Rswcs;
            rthjaT1 = topologyDTO.RthjaT1;
            fsw = topologyDTO.Fsw;

            // FirstOrDefault gives null when no sub-product matches, and t1 is then cleared, as
            // described for the setter.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            // Written after the setter, which compares against the previous number and may fall
            // back to the first channel, so the record's number replaces that fallback. Example:
            // on first load the field is still 0, a two-channel product makes the setter pick 1,
            // and a record holding 2 then restores 2.
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            rthjaT1 = topologyDTO.RthjaT1;

            SelectedT2 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
            // Same order as for T1; when no sub-product matches, T2Channels is empty, yet the
            // record's channel number is still stored.
            selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;
            rthjaT2 = topologyDTO.RthjaT2;

            rshuntR = topologyDTO.RshuntR;

            // Copied unchanged so GetTopology returns a record with the same Id as the one loaded.
            id = topologyDTO.Id;

            // Needed because the fields above were set without their setters, so no notification
            // has gone out for them yet.
            UpdateGui();
        }

        /// <summary>
        /// T1Channels and T2Channels are absent because the selection setters already raised them
        /// during SetData.
        /// </summary>
        private void UpdateGui()
        {
            OnPropertyChanged("LL");
            OnPropertyChanged("LEsr");
            OnPropertyChanged("LTurnsRatioN");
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
        /// Builds a new record from the current fields on each call; T1 and T2 are the ProductInfo
        /// values stored by the selection setters, and the channel numbers are whatever is selected
        /// now.
        /// </summary>
        public SyncFlybackCurrentTopologyDTO GetTopology()
        {
            return new SyncFlybackCurrentTopologyDTO
            {
                Id = id,
                LL = lL,
                LEsr = lEsr,
                LTurnsRatioN = lTurnsRatioN,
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
        }
        /// <summary>
        /// LL through Rswcs follow the same value-only pattern as RthjaT1, keeping the loaded unit.
        /// </summary>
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

        public double LTurnsRatioN
        {
            get { return lTurnsRatioN.Value; }
            set
            {
                lTurnsRatioN = new PhysicalQuantity(value, lTurnsRatioN.Unit);
                OnPropertyChanged("LTurnsRatioN");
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

        public double Rswcs
        {
            get { return rswcs.Value; }
            set
            {
                rswcs = new PhysicalQuantity(value, rswcs.Unit);
                OnPropertyChanged("Rswcs");
            }
        }

        /// <summary>
        /// Backing fields store whole quantities with units, and the double properties read and
        /// replace only their values.
        /// </summary>
        PhysicalQuantity cinC;
        PhysicalQuantity cinEsr;
        PhysicalQuantity coutC;
        PhysicalQuantity coutEsr;
        PhysicalQuantity lEsr;
        PhysicalQuantity lL;
        PhysicalQuantity lTurnsRatioN;
        /// <summary>
        /// Set only by the SelectedT1 setter, to the product's ProductInfo or to default on null,
        /// and read by GetTopology.
        /// </summary>
        ProductInfo t1;
        int selectedT1ChannelNumber;
        ProductDataDTO selectedT1;
        /// <summary>
        /// Null until SetData first runs the SelectedT1 setter, which assigns a list in both
        /// branches.
        /// </summary>
        List<int> t1Channels;
        PhysicalQuantity rshuntR;
        PhysicalQuantity rswcs;
        ProductInfo t2;
        int selectedT2ChannelNumber;
        ProductDataDTO selectedT2;
        List<int> t2Channels;
        string id;
        bool readOnly;
        /// <summary>
        /// The record last passed to SetData, from which SetReadOnly reloads.
        /// </summary>
        SyncFlybackCurrentTopologyDTO topologyDTO;
    }
}
