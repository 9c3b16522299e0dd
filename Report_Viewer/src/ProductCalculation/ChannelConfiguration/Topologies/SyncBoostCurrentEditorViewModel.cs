/*
 * Loads a SyncBoostCurrentTopologyDTO into private PhysicalQuantity fields and two product
 * selections, exposes each quantity as a bindable double whose setter keeps the stored unit, and
 * builds a fresh DTO from the current fields in GetTopology. SetData is the single load path: the
 * constructor calls it, SetReadOnly calls it again with the last loaded DTO, and it ends with
 * UpdateGui so bound views refresh. Each of the two product selections is picked from the base
 * class's SubProducts and drives its own channel list and channel number. Edits live only in the
 * fields until GetTopology is called, and nothing is written back into the loaded DTO.
 */
using DALDAREL.Core.Base;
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
    /// <summary>
    /// Depends on the base class for SubProducts, which SetData searches for product matches, and
    /// for OnPropertyChanged, which every setter here calls by property name.
    /// </summary>
    public class SyncBoostCurrentEditorViewModel : DefaultTopologyEditorViewModel
    {
        /// <summary>
        /// Each quantity field is replaced whole on every edit: the double setters below build a
        /// new PhysicalQuantity that reuses the old Unit, so units come only from the DTO passed to
        /// SetData.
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
        /// Product info that GetTopology writes out. SetData loads it from the DTO, and only a
        /// non-null SelectedT1 overwrites it, so it keeps the loaded value when no sub-product
        /// matches.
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
        /// The last DTO given to SetData. SetReadOnly reloads from it, and GetTopology never
        /// updates it, so it stays the snapshot that edits are reverted to.
        /// </summary>
        private SyncBoostCurrentTopologyDTO topologyDTO;

        public SyncBoostCurrentEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, SyncBoostCurrentTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List <ProductDataDTO> productCategoryInfos) : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {     
            SetData(topologyDTO);
        }

        /// <summary>
        /// Reloading before locking drops any edits made through the properties since the last
        /// SetData call, so the locked view shows the stored DTO again.
        /// </summary>
        public void SetReadOnly()
        {
            SetData(this.topologyDTO);
            ReadOnly = true;
        }

        public void SetEditable()
        {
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

        public ProductDataDTO SelectedT2
        {
            get
            {
                return selectedT2;
            }
            set
            {
                selectedT2 = value;
                if (value != null)
                {
                    // The channel list is rebuilt from the product; a chosen channel number that the
                    // new product lacks moves to its first channel.
                    T2Channels = GetChannelsOfProduct(value.ChannelCount);
                    // Worked case: ChannelCount 2 gives [1, 2], so a held channel 3 becomes 1;
                    // ChannelCount 0 gives an empty list and FirstOrDefault yields 0. The reset
                    // goes through the property so the view is notified.
                    if (!T2Channels.Contains(selectedT2ChannelNumber)) SelectedT2ChannelNumber = T2Channels.FirstOrDefault();
                    // Only a non-null selection updates t2; assigning null clears SelectedT2 but
                    // keeps the previous channel list and the product info GetTopology reports.
                    t2 = selectedT2.ProductInfo;
                }
                OnPropertyChanged("SelectedT2");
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
                t2Channels = value;
                OnPropertyChanged("T2Channels");
            }
        }

        public int SelectedT2ChannelNumber
        {
            get
            {
                return selectedT2ChannelNumber;
            }
            set
            {
                selectedT2ChannelNumber = value;

                OnPropertyChanged("SelectedT2ChannelNumber");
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
                selectedT1 = value;
                if (value != null)
                {
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    // T1Channels is replaced before this check, so Contains tests the new
                    // product's channels, not the previous product's.
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    t1 = selectedT1.ProductInfo;
                }
                OnPropertyChanged("SelectedT1");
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
                selectedT1ChannelNumber = value;

                OnPropertyChanged("SelectedT1ChannelNumber");
            }
        }

        /// <summary>
        /// Builds one-based channel numbers from 1 to channelCount: 3 gives [1, 2, 3], and zero or
        /// a negative count gives an empty list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            List<int> l= new List<int>();
            for (int i = 1; i <= channelCount; i++)
            {
                l.Add(i);
            }
            return l;
        }

        /// <summary>
        /// The double properties all follow one pattern: the getter returns the stored Value and
        /// the setter keeps the stored Unit, so bindings edit only the number.
        /// </summary>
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

        public double RthjaT2
        {
            get
            {
                return rthjaT2.Value;
            }
            set
            {
                rthjaT2 = new PhysicalQuantity(value, rthjaT2.Unit);
                OnPropertyChanged("RthjaT2");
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

        /// <summary>
        /// Copies all quantities and the Id from the DTO, then resolves T1 and T2 by ProductInfo
        /// equality against SubProducts, where no match leaves the selection null. Backing fields
        /// are assigned directly and notification happens once at the end.
        /// </summary>
        public void SetData(SyncBoostCurrentTopologyDTO topologyDTO)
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

            // t1
            t1 = topologyDTO.T1;
            // Setting through the property rebuilds T1Channels and may reset the channel number,
            // so the DTO's channel number is written to the field right after to override that
            // reset. On the first load the field is still 0, which no channel list holds, so the
            // setter picks the first channel before being overridden.
            SelectedT1 = (from x in SubProducts
                          where x.ProductInfo.Equals(topologyDTO.T1)
                          select x).FirstOrDefault();
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            rthjaT1 = topologyDTO.RthjaT1;

            //t2
            t2 = topologyDTO.T2;
            SelectedT2 = (from x in SubProducts
                          where x.ProductInfo.Equals(topologyDTO.T2)
                          select x).FirstOrDefault();
            selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;
            rthjaT2 = topologyDTO.RthjaT2;
            rshuntR = topologyDTO.RshuntR;

            id = topologyDTO.Id;

            // Most fields above were set without notification, so bound views only see the loaded
            // values once UpdateGui runs.
            UpdateGui();
        }

        /// <summary>
        /// Raises change notifications by name, so each string must match a property name exactly;
        /// the channel lists are absent here because their own setters raise their notifications.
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
        /// Builds a new DTO from the current fields, so edits show up here and not in the loaded
        /// DTO; Id passes through unchanged from the last SetData.
        /// </summary>
        public SyncBoostCurrentTopologyDTO GetTopology()
        {
            return new SyncBoostCurrentTopologyDTO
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
