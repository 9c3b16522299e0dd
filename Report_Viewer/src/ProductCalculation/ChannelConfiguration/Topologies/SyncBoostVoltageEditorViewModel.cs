/*
 * Loads a SyncBoostVoltageTopologyDTO into private PhysicalQuantity fields and two product
 * selections, exposes each quantity as a bindable double that keeps its stored unit, and turns the
 * current fields back into a new DTO in GetTopology. SetData is the only load path: the
 * constructor calls it, SetReadOnly repeats it with the last loaded DTO, and it finishes by
 * raising notifications through UpdateGui. Each of the two selections, found in the base class's
 * SubProducts, rebuilds its own channel list and may reset its channel number. No RshuntR quantity
 * is held or written out.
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
    /// Uses SubProducts and OnPropertyChanged from the base class; every setter below notifies
    /// under its own property name.
    /// </summary>
    public class SyncBoostVoltageEditorViewModel : DefaultTopologyEditorViewModel
    {
        /// <summary>
        /// Quantity fields are swapped for new PhysicalQuantity values on each edit, each built
        /// from the new number and the unit already held.
        /// </summary>
        private PhysicalQuantity cinC;
        private PhysicalQuantity cinEsr;
        private PhysicalQuantity coutC;
        private PhysicalQuantity coutEsr;
        private PhysicalQuantity lEsr;
        private PhysicalQuantity lL;
        private PhysicalQuantity rswcs;
        /// <summary>
        /// Holds the product info GetTopology reports; a null SelectedT1 leaves it untouched, so a
        /// DTO product missing from SubProducts survives a round trip.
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
        /// Snapshot that SetReadOnly reloads; neither property edits nor GetTopology change it.
        /// </summary>
        private SyncBoostVoltageTopologyDTO topologyDTO;

        public SyncBoostVoltageEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, SyncBoostVoltageTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos) : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            SetData(topologyDTO);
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
                    // Example: moving from a four-channel product with channel 4 selected to a
                    // two-channel product gives [1, 2] and channel 1; an empty list makes
                    // FirstOrDefault return 0.
                    if (!T2Channels.Contains(selectedT2ChannelNumber)) SelectedT2ChannelNumber = T2Channels.FirstOrDefault();
                    // Runs only for a non-null value; null clears the selection but keeps the last
                    // channel list and product info.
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
                    // The new list is in place before Contains runs, so the check is against the
                    // newly selected product.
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
        /// Returns 1 through channelCount in order, so 2 gives [1, 2]; a count below 1 gives an
        /// empty list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            List<int> l = new List<int>();
            for (int i = 1; i <= channelCount; i++)
            {
                l.Add(i);
            }
            return l;
        }

        /// <summary>
        /// Re-running SetData throws away unsaved property edits before the flag is set, restoring
        /// the stored DTO's values and selections.
        /// </summary>
        public void SetReadOnly()
        {
            SetData(this.topologyDTO);
            ReadOnly = true;
        }

        /// <summary>
        /// Only clears the flag; the values shown stay as they are.
        /// </summary>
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

        /// <summary>
        /// Getter and setter work on Value only; Unit is copied from the old quantity, the same
        /// pattern as the other double properties.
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

        /// <summary>
        /// Loads Id and all quantities first, then matches T1 and T2 against SubProducts by
        /// ProductInfo equality, writing backing fields directly and notifying once through
        /// UpdateGui at the end.
        /// </summary>
        public void SetData(SyncBoostVoltageTopologyDTO topologyDTO)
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

            // t1
            t1 = topologyDTO.T1;
            // The property setter may replace the channel number while rebuilding T1Channels; the
            // next line restores the DTO's number into the field, so the loaded channel wins even
            // if the new product lacks it.
            SelectedT1 = (from x in SubProducts
                          where x.ProductInfo.Equals(topologyDTO.T1)
                          select x).FirstOrDefault();
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            rthjaT1 = topologyDTO.RthjaT1;
            fsw = topologyDTO.Fsw;

            //t2
            t2 = topologyDTO.T2;
            SelectedT2 = (from x in SubProducts
                          where x.ProductInfo.Equals(topologyDTO.T2)
                          select x).FirstOrDefault();
            selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;
            rthjaT2 = topologyDTO.RthjaT2;
            // The direct field writes above raised no notifications, so this call refreshes the
            // bound views.
            UpdateGui();
        }

        /// <summary>
        /// Notifies by string name, so each entry must match its property exactly; T1Channels and
        /// T2Channels are left to their own setters.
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
        /// Creates a fresh DTO from the fields, so values edited since SetData appear here while
        /// the stored DTO keeps its loaded values.
        /// </summary>
        public SyncBoostVoltageTopologyDTO GetTopology()
        {
            return new SyncBoostVoltageTopologyDTO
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
