/*
 * Holds the editable state of a sync H-bridge current topology record with four transistor slots,
 * T1 to T4, each with a product, a channel number and an Rthja quantity. SetData copies the
 * record's quantities into fields and presets each transistor's ProductInfo from the record. It
 * then routes any matching SubProducts entry through that slot's selection setter to rebuild its
 * channel list, and raises change notifications for the fields it wrote directly. The view edits
 * doubles through properties that keep each quantity's unit, and GetTopology packs the fields back
 * into a new DTO. SetReadOnly reloads the last record before locking, while SetEditable only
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
    public class SyncHBridgeCurrentEditorViewModel : DefaultTopologyEditorViewModel
    {
        /// <summary>
        /// The base constructor receives the same record first, and SetData then fills every field,
        /// so the properties hold the record's values before any view reads them.
        /// </summary>
        public SyncHBridgeCurrentEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, SyncHBridgeCurrentTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos) 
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
        /// A null selection changes only selectedT4: T4Channels, the channel number and t4 keep
        /// their earlier values, so t4 still holds whatever SetData preset from the record.
        /// </summary>
        public ProductDataDTO SelectedT4
        {
            get { return selectedT4; }
            set
            {
                selectedT4 = value;
                if (value != null)
                {
                    // The channel list is rebuilt from the product; a chosen channel number that the
                    // new product lacks moves to its first channel.
                    T4Channels = GetChannelsOfProduct(value.ChannelCount);
                    // Example: with channel 3 chosen, a two-channel product gives the list [1, 2]
                    // and the choice moves to 1; a product with zero channels gives an empty list,
                    // and FirstOrDefault then sets channel 0.
                    if (!T4Channels.Contains(selectedT4ChannelNumber)) SelectedT4ChannelNumber = T4Channels.FirstOrDefault();
                    // Only the product's ProductInfo is kept for output; GetTopology writes t4 as
                    // T4.
                    t4 = selectedT4.ProductInfo;
                }

                OnPropertyChanged("SelectedT4");
            }
        }

        /// <summary>
        /// Null until a non-null product is first selected, since a null selection never assigns
        /// it.
        /// </summary>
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
                selectedT4ChannelNumber = value;
                OnPropertyChanged("SelectedT4ChannelNumber");
            }
        }

        /// <summary>
        /// SelectedT3, SelectedT2 and SelectedT1 follow the same rules as SelectedT4, including
        /// keeping their earlier state on null.
        /// </summary>
        public ProductDataDTO SelectedT3
        {
            get { return selectedT3; }
            set
            {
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

        public ProductDataDTO SelectedT2
        {
            get { return selectedT2; }
            set
            {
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

        PhysicalQuantity rthjaT3;
        public double RthjaT3
        {
            get { return rthjaT3.Value; }
            set
            {
                rthjaT3 = new PhysicalQuantity(value, rthjaT3.Unit);
                OnPropertyChanged("RthjaT3");
            }
        }


        PhysicalQuantity rthjaT4;
        public double RthjaT4
        {
            get { return rthjaT4.Value; }
            set
            {
                rthjaT4 = new PhysicalQuantity(value, rthjaT4.Unit);
                OnPropertyChanged("RthjaT4");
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
        /// Plain quantities go straight into fields, each transistor is preset and then passed
        /// through its selection setter, and UpdateGui tells the view to reread everything at the
        /// end.
        /// </summary>
        public void SetData(SyncHBridgeCurrentTopologyDTO topologyDTO)
        {
            // Kept so that SetReadOnly can reload this same record later.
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

            // FirstOrDefault gives null when no sub-product matches, and the record's transistor
            // is then kept.
            t1 = topologyDTO.T1;
            // When a sub-product matches, the setter overwrites t1 with its ProductInfo, which
            // passed the same Equals test against the record's T1, so in both cases t1 ends up
            // matching the record.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            // Written after the setter, which compares against the previous number and may fall
            // back to the first channel, so the record's number replaces that fallback. Example:
            // on first load the field is still 0, a two-channel product makes the setter pick 1,
            // and a record holding 2 then restores 2.
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            rthjaT1 = topologyDTO.RthjaT1;

            t2 = topologyDTO.T2;
            // T2, T3 and T4 repeat the T1 order: preset, select, then restore the record's channel
            // number and Rthja.
            SelectedT2 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
            selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;
            rthjaT2 = topologyDTO.RthjaT2;

            t3 = topologyDTO.T3;
            SelectedT3 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T3));
            selectedT3ChannelNumber = topologyDTO.T3ChannelNumber;
            rthjaT3 = topologyDTO.RthjaT3;

            t4 = topologyDTO.T4;
            SelectedT4 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T4));
            selectedT4ChannelNumber = topologyDTO.T4ChannelNumber;
            rthjaT4 = topologyDTO.RthjaT4;


            rshuntR = topologyDTO.RshuntR;

            // Copied unchanged so GetTopology returns a record with the same Id as the one loaded.
            id = topologyDTO.Id;
            // Needed because the fields above were set without their setters, so no notification
            // has gone out for them yet.
            UpdateGui();
        }

        /// <summary>
        /// The channel lists are absent here; only the selection setters raise them, and only for a
        /// non-null product.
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
            OnPropertyChanged("SelectedT3");
            OnPropertyChanged("SelectedT3ChannelNumber");
            OnPropertyChanged("RthjaT3");
            OnPropertyChanged("SelectedT4");
            OnPropertyChanged("SelectedT4ChannelNumber");
            OnPropertyChanged("RthjaT4");
            OnPropertyChanged("RshuntR");
        }

        /// <summary>
        /// Builds a new record from the current fields on each call; T1 to T4 are the stored
        /// ProductInfo values, and the channel numbers are whatever is selected now.
        /// </summary>
        public SyncHBridgeCurrentTopologyDTO GetTopology()
        {
            return new SyncHBridgeCurrentTopologyDTO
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
                T3 = t3,
                T3ChannelNumber = selectedT3ChannelNumber,
                RthjaT3 = rthjaT3,
                T4 = t4,
                T4ChannelNumber = selectedT4ChannelNumber,
                RthjaT4 = rthjaT4,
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
        /// <summary>
        /// Preset by SetData and replaced only when a non-null product is selected; GetTopology
        /// writes it as T1.
        /// </summary>
        ProductInfo t1;
        int selectedT1ChannelNumber;
        ProductDataDTO selectedT1;
        /// <summary>
        /// Stays null if no sub-product ever matched, because only a non-null selection assigns it.
        /// </summary>
        List<int> t1Channels;
        PhysicalQuantity rshuntR;
        PhysicalQuantity rswcs;
        ProductInfo t2;
        int selectedT2ChannelNumber;
        ProductDataDTO selectedT2;
        List<int> t2Channels;
        ProductInfo t3;
        int selectedT3ChannelNumber;
        ProductDataDTO selectedT3;
        List<int> t3Channels;
        ProductInfo t4;
        int selectedT4ChannelNumber;
        ProductDataDTO selectedT4;
        List<int> t4Channels;
        string id;
        bool readOnly;
        /// <summary>
        /// The record last passed to SetData, from which SetReadOnly reloads.
        /// </summary>
        SyncHBridgeCurrentTopologyDTO topologyDTO;
    }
}
