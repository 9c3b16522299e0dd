/*
 * Holds the editable parameters of an asynchronous SEPIC current topology as PhysicalQuantity
 * fields, including the SEPIC coupling capacitor. It exposes their numbers to the WPF view and
 * writes them back into a new topology DTO. SetData copies the quantities, selects the stored T1
 * product from SubProducts, restores the stored channel and then notifies the view of every bound
 * property. Setters swap in a new quantity with the same unit, so only numbers change while
 * editing. SetReadOnly reloads the last DTO given to SetData before locking, which drops edits
 * that GetTopology has not yet picked up.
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
    public class AsyncSepicCurrentEditorViewModel : DefaultTopologyEditorViewModel
    {
        private PhysicalQuantity cinC;
        private PhysicalQuantity cinEsr;
        private PhysicalQuantity coutC;
        private PhysicalQuantity coutEsr;
        private PhysicalQuantity cSepicC;
        private PhysicalQuantity cSepicEsr;
        private PhysicalQuantity d1Crt;
        private PhysicalQuantity d1R;
        private PhysicalQuantity d1Vf;
        private PhysicalQuantity lEsr;
        private PhysicalQuantity lL;
        private PhysicalQuantity rshuntR;
        private PhysicalQuantity rswcs;
        /// <summary>
        /// Product written back by GetTopology; it follows SelectedT1 whenever that is set to a
        /// non-null entry and otherwise keeps the DTO's T1.
        /// </summary>
        private ProductInfo t1;

        /// <summary>
        /// Channel of T1 returned by GetTopology; SetData sets it from the DTO after selecting T1,
        /// and the SelectedT1 setter may move it to channel 1 of a new product.
        /// </summary>
        private int selectedT1ChannelNumber;
        private PhysicalQuantity rthjaT1;
        private PhysicalQuantity fsw;

        private ProductDataDTO selectedT1;
        private List<int> t1Channels;
        private string id;

        private bool readOnly;

        /// <summary>
        /// Snapshot for SetReadOnly; only SetData replaces it, so values from GetTopology never
        /// flow back here.
        /// </summary>
        private AsyncSepicCurrentTopologyDTO topologyDTO;
        public AsyncSepicCurrentEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, AsyncSepicCurrentTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos) : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // Fills the fields and the T1 selection so the view opens on the DTO's values.
            SetData(topologyDTO);
        }

        public void SetReadOnly()
        {
            // Discards edits made since the last SetData, so the locked view shows the stored
            // values again.
            SetData(topologyDTO);
            ReadOnly = true;
        }

        public void SetEditable()
        {
            // Only unlocks; the field values are left exactly as they are.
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
                // A new quantity with the typed number and the unit d1Vf already had; every double
                // property in this class follows this pattern, so the unit can only come from
                // SetData.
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

        public void SetData(AsyncSepicCurrentTopologyDTO topologyDTO)
        {
            // Stored so SetReadOnly can reload it.
            this.topologyDTO = topologyDTO;
            id = topologyDTO.Id;
            lL = topologyDTO.LL;
            lEsr = topologyDTO.LEsr;
            cinC = topologyDTO.CinC;
            cinEsr = topologyDTO.CinEsr;
            coutC = topologyDTO.CoutC;
            coutEsr = topologyDTO.CoutEsr;
            // The coupling capacitor values are copied like the others and are also returned by
            // GetTopology.
            cSepicC = topologyDTO.CSepicC;
            cSepicEsr = topologyDTO.CSepicEsr;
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
           

            // Has to follow the SelectedT1 assignment: the setter may have replaced the channel
            // with the new product's first one, e.g. a previous channel 4 with a 2-channel product
            // gives 1. This line then puts back the DTO's stored channel, and since it writes the
            // field, UpdateGui is what tells the view.
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            
            // The fields above changed without notifications, so all bound values are announced
            // together here.
            UpdateGui();
        }

        /// <summary>
        /// Each name must match a property name exactly, so the SEPIC capacitor entries use the
        /// CsepicC and CsepicEsr spelling of the properties, not CSepicC from the DTO. T1Channels
        /// is left out because the SelectedT1 setter raises it.
        /// </summary>
        private void UpdateGui()
        {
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
            OnPropertyChanged("D1Vf");
            OnPropertyChanged("D1R");
            OnPropertyChanged("D1Crt");
            OnPropertyChanged("RshuntR");
        }

        public AsyncSepicCurrentTopologyDTO GetTopology()
        {
            // A new DTO is built on each call from the current fields, with Id unchanged, so the
            // result refers to the loaded topology. T1 and its channel come from t1 and
            // selectedT1ChannelNumber rather than from the selected entry.
            return new AsyncSepicCurrentTopologyDTO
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
                RshuntR = rshuntR,
                RthjaT1 = rthjaT1,
                Fsw = fsw,
                Rswcs = rswcs,
                D1Vf = d1Vf,
                D1R = d1R,
                D1Crt = d1Crt,
                CSepicC = cSepicC,
                CSepicEsr = cSepicEsr,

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

        // --- Designvariable cSepicC --------------------------------------------------
        public double CsepicC
        {
            get { return cSepicC.Value; }
            set
            {
                // Keeps the unit of the coupling capacitance as loaded from the DTO; the
                // notification uses the property's own spelling.
                cSepicC = new PhysicalQuantity(value, cSepicC.Unit);
                OnPropertyChanged("CsepicC");
            }
        }

        // --- Designvariable cSepicEsr --------------------------------------------------
        public double CsepicEsr
        {
            get { return cSepicEsr.Value; }
            set
            {
                cSepicEsr = new PhysicalQuantity(value, cSepicEsr.Unit);
                OnPropertyChanged("CsepicEsr");
            }
        }

       

        #region T1-Switch_Product


        // --- Designvariable switch T1 --------------------------------------------
        public ProductDataDTO SelectedT1
        {
            get { return selectedT1; }
            set
            {
                selectedT1 = value;
                // With null, only the selection is cleared; the channel list, the channel number
                // and t1 keep their previous values.
                if (value != null)
                {
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    // A channel number missing from the new product's list falls back to its first
                    // channel, e.g. channel 3 with a 2-channel product becomes 1. An empty list
                    // yields 0.
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    // t1 follows the selection so that GetTopology returns the chosen product.
                    t1 = selectedT1.ProductInfo;
                }
                OnPropertyChanged("SelectedT1");
            }
        }

        /// <summary>
        /// Builds the numbers 1 through channelCount in ascending order, e.g. 2 gives [1, 2]. Zero
        /// or a negative count returns an empty list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            List<int> results = new List<int>();
            for(int i = 1; i <= channelCount; i++)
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
                // Replaced as a whole on every product choice; the view learns of the new list,
                // not of element changes.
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
                // Stored without checking against T1Channels; whatever number arrives is what
                // GetTopology returns.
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
                // Same pattern as the other quantities: the number changes and the unit stays.
                rswcs = new PhysicalQuantity(value, rswcs.Unit);
                OnPropertyChanged("Rswcs");
            }
        }
    }


    #endregion
}
