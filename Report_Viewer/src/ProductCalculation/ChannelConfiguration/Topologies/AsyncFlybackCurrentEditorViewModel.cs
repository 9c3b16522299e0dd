/*
 * Holds the editable parameters of an asynchronous flyback current topology as PhysicalQuantity
 * fields, shows each one's number to the WPF view, and builds a new topology DTO from them.
 * SetData runs from the constructor and from SetReadOnly. It copies every quantity out of a DTO,
 * picks the matching T1 entry from SubProducts and then raises change notifications for the bound
 * properties. The double-valued setters replace a whole quantity but keep its previous unit, so
 * the view edits numbers only and units come solely from the loaded DTO. GetTopology reads the
 * same fields back, so it returns whatever the view last wrote through the setters.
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
    public class AsyncFlybackCurrentEditorViewModel : DefaultTopologyEditorViewModel
    {
        private PhysicalQuantity cinC;
        private PhysicalQuantity cinEsr;
        private PhysicalQuantity coutC;
        private PhysicalQuantity coutEsr;
        private PhysicalQuantity d1Crt;
        private PhysicalQuantity d1R;
        private PhysicalQuantity d1Vf;
        private PhysicalQuantity lEsr;
        private PhysicalQuantity lL;
        private PhysicalQuantity lTurnsRatioN;
        private PhysicalQuantity rshuntR;
        private PhysicalQuantity rswcs;
        /// <summary>
        /// Product written back by GetTopology; it starts as the DTO's T1 and is replaced each time
        /// SelectedT1 is set to a non-null entry.
        /// </summary>
        private ProductInfo t1;

        /// <summary>
        /// Channel of T1 returned by GetTopology; SetData assigns it straight from the DTO, while
        /// the SelectedT1 setter may move it to the first channel of a newly chosen product.
        /// </summary>
        private int selectedT1ChannelNumber;
        private PhysicalQuantity rthjaT1;
        private PhysicalQuantity fsw;

        private ProductDataDTO selectedT1;
        private List<int> t1Channels;
        private string id;

        private bool readOnly;

        /// <summary>
        /// Last DTO passed to SetData. SetReadOnly reloads from it, so it is the snapshot that
        /// unsaved edits fall back to; GetTopology never updates it.
        /// </summary>
        private AsyncFlybackCurrentTopologyDTO topologyDTO;
        public AsyncFlybackCurrentEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, AsyncFlybackCurrentTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // Loads the DTO into the fields and selects its T1 entry, so the view starts from the
            // stored values.
            SetData(topologyDTO);
        }

        public void SetReadOnly()
        {
            // Reloading before locking discards edits made since the last SetData, so the locked
            // view shows the stored values.
            SetData(topologyDTO);
            ReadOnly = true;
        }

        public void SetEditable()
        {
            // Only the flag changes; the field values stay as they are, including any edits.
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

        #region Gui-Binding

        // --- Designvariable d1Vf --------------------------------------------------
        public double D1Vf
        {
            get { return d1Vf.Value; }
            set
            {
                // A new quantity is built from the typed number and the old unit. The unit is
                // never changed through this or any other double property below, which all follow
                // the same pattern.
                d1Vf = new PhysicalQuantity(value, d1Vf.Unit);
                OnPropertyChanged("D1Vf");
            }
        }

        // --- Designvariable d1R --------------------------------------------------
        public double D1R
        {
            get { return d1R.Value; }
            set
            {
                d1R = new PhysicalQuantity(value, d1R.Unit);
                OnPropertyChanged("D1R");
            }
        }

        // --- Designvariable d1Crt --------------------------------------------------
        public double D1Crt
        {
            get { return d1Crt.Value; }
            set
            {
                d1Crt = new PhysicalQuantity(value, d1Crt.Unit);
                OnPropertyChanged("D1Crt");
            }
        }

        // --- Designvariable rshuntR --------------------------------------------------
        public double RshuntR
        {
            get { return rshuntR.Value; }
            set
            {
                rshuntR = new PhysicalQuantity(value, rshuntR.Unit);
                OnPropertyChanged("RshuntR");
            }
        }

        // --- Designvariable rthjaT1 --------------------------------------------------
        public double RthjaT1
        {
            get { return rthjaT1.Value; }
            set
            {
                rthjaT1 = new PhysicalQuantity(value, rthjaT1.Unit);
                OnPropertyChanged("RthjaT1");
            }
        }

        // --- Designvariable fsw --------------------------------------------------
        public double Fsw
        {
            get { return fsw.Value; }
            set
            {
                fsw = new PhysicalQuantity(value, fsw.Unit);
                OnPropertyChanged("Fsw");
            }
        }

        // ---------------------------------------------------------

        public void SetData(AsyncFlybackCurrentTopologyDTO topologyDTO)
        {
            // Kept so that SetReadOnly can reload this same DTO later.
            this.topologyDTO = topologyDTO;
            // Fields are written directly, without notifications; the quantities are taken with
            // their units, which is the only place units are set.
            id = topologyDTO.Id;
            lL = topologyDTO.LL;
            lEsr = topologyDTO.LEsr;
            lTurnsRatioN = topologyDTO.LTurnsRatioN;
            cinC = topologyDTO.CinC;
            cinEsr = topologyDTO.CinEsr;
            coutC = topologyDTO.CoutC;
            coutEsr = topologyDTO.CoutEsr;
            t1 = topologyDTO.T1;
            rthjaT1 = topologyDTO.RthjaT1;
            fsw = topologyDTO.Fsw;
            rswcs = topologyDTO.Rswcs;
            d1Vf = topologyDTO.D1Vf;
            d1R = topologyDTO.D1R;
            d1Crt = topologyDTO.D1Crt;
            rshuntR = topologyDTO.RshuntR;

            //Load currently selected products into the comboboxes
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            

            // Must come after the SelectedT1 assignment. That setter may reset the channel when
            // the previous one is missing from the new product, e.g. old channel 3 with a
            // 2-channel product becomes 1, and this line then restores the DTO's own channel.
            // Written to the field, so the view hears of it only through UpdateGui.
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            
            // Every field above was set without notification, so the view is told to re-read all
            // bound values at once.
            UpdateGui();
        }

        /// <summary>
        /// Names must match the bound property names exactly, or the view keeps a stale value.
        /// T1Channels is not listed because the SelectedT1 setter raises it when a product is
        /// found.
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
            OnPropertyChanged("D1Vf");
            OnPropertyChanged("D1R");
            OnPropertyChanged("D1Crt");
            OnPropertyChanged("RshuntR");
        }

        public AsyncFlybackCurrentTopologyDTO GetTopology()
        {
            // A fresh DTO is built on each call. T1 comes from t1 and the channel from
            // selectedT1ChannelNumber. Id is carried over unchanged, so the result stands for the
            // same topology that was loaded.
            return new AsyncFlybackCurrentTopologyDTO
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
                RshuntR = rshuntR,
                RthjaT1 = rthjaT1,
                Fsw = fsw,
                Rswcs = rswcs,
                D1Vf = d1Vf,
                D1R = d1R,
                D1Crt = d1Crt,
            };
        }

        // --- Designvariable lL --------------------------------------------------
        public double LL
        {
            get { return lL.Value; }
            set
            {
                lL = new PhysicalQuantity(value, lL.Unit);
                OnPropertyChanged("LL");
            }
        }

        // --- Designvariable lEsr --------------------------------------------------
        public double LEsr
        {
            get { return lEsr.Value; }
            set
            {
                lEsr = new PhysicalQuantity(value, lEsr.Unit);
                OnPropertyChanged("LEsr");
            }
        }

        // --- Designvariable lTurnsRatioN --------------------------------------------------
        public double LTurnsRatioN
        {
            get { return lTurnsRatioN.Value; }
            set
            {
                lTurnsRatioN = new PhysicalQuantity(value, lTurnsRatioN.Unit);
                OnPropertyChanged("LTurnsRatioN");
            }
        }

        // --- Designvariable cinC --------------------------------------------------
        public double CinC
        {
            get { return cinC.Value; }
            set
            {
                cinC = new PhysicalQuantity(value, cinC.Unit);
                OnPropertyChanged("CinC");
            }
        }

        // --- Designvariable cinEsr --------------------------------------------------
        public double CinEsr
        {
            get { return cinEsr.Value; }
            set
            {
                cinEsr = new PhysicalQuantity(value, cinEsr.Unit);
                OnPropertyChanged("CinEsr");
            }
        }

        // --- Designvariable coutC --------------------------------------------------
        public double CoutC
        {
            get { return coutC.Value; }
            set
            {
                coutC = new PhysicalQuantity(value, coutC.Unit);
                OnPropertyChanged("CoutC");
            }
        }

        // --- Designvariable coutEsr --------------------------------------------------
        public double CoutEsr
        {
            get { return coutEsr.Value; }
            set
            {
                coutEsr = new PhysicalQuantity(value, coutEsr.Unit);
                OnPropertyChanged("CoutEsr");
            }
        }

        

        #region T1-Switch_Product


        // --- Designvariable switch T1 --------------------------------------------
        public ProductDataDTO SelectedT1
        {
            get { return selectedT1; }
            set
            {
                // With null, only the selection is cleared; t1, the channel list and the channel
                // number keep their old values, so GetTopology still returns the last chosen
                // product.
                selectedT1 = value;
                if (value != null)
                {
                    // The channel list is rebuilt from the product; a chosen channel number that the
                    // new product lacks moves to its first channel.
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    // t1 follows the selection so that GetTopology writes back the chosen product.
                    t1 = selectedT1.ProductInfo;
                }
                OnPropertyChanged("SelectedT1");
            }
        }

        /// <summary>
        /// Returns the channel numbers 1 through channelCount, e.g. 3 gives [1, 2, 3]. A count of 0
        /// or less gives an empty list, for which FirstOrDefault in the SelectedT1 setter yields 0.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            List<int> results = new List<int>();
            for (int i = 1; i <= channelCount; i++)
            {
                results.Add(i);
            }
            return results;

        }

        // --- Designvariable t1 Channels --------------------------------------------
        public List<int> T1Channels
        {
            get { return t1Channels; }
            set
            {
                // The list is replaced whole on each product choice; the view is notified of the
                // replacement, not of changes to elements.
                t1Channels = value;
                OnPropertyChanged("T1Channels");
            }
        }

        // --- Designvariable selected t1 Channel Number --------------------------------------------
        public int SelectedT1ChannelNumber
        {
            get { return selectedT1ChannelNumber; }
            set
            {
                // No check against T1Channels is made here; any integer is stored and later
                // returned by GetTopology.
                selectedT1ChannelNumber = value;
                OnPropertyChanged("SelectedT1ChannelNumber");
            }
        }
        #endregion

        // --- Designvariable rswcs --------------------------------------------------
        public double Rswcs
        {
            get { return rswcs.Value; }
            set
            {
                rswcs = new PhysicalQuantity(value, rswcs.Unit);
                OnPropertyChanged("Rswcs");
            }
        }
    }


    #endregion
}
