/*
 * Holds the editable values of one AsyncSepicVoltage topology for an editor view: the L, Cin, Cout
 * and CSepic values with their ESRs, the D1 values, RthjaT1, Fsw, Rswcs, and one product T1 with
 * its channel. SetData copies a topology DTO into private PhysicalQuantity fields and then raises
 * change notifications. Each double property changes only the magnitude of its field and keeps the
 * stored unit. Choosing a product from the base class's SubProducts rebuilds the channel list and
 * records that product's ProductInfo as T1. GetTopology packs the fields back into a new DTO, and
 * SetReadOnly reloads the last DTO before locking the view.
 */
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using DALDAREL.Gui.WPF.Dialogs;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    /// <summary>
    /// The PhysicalQuantity fields hold all of the values; the double properties expose them to the
    /// view, and GetTopology reads them back.
    /// </summary>
    public class AsyncSepicVoltageEditorViewModel : DefaultTopologyEditorViewModel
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
        private PhysicalQuantity rswcs;
        /// <summary>
        /// This is the ProductInfo that GetTopology writes as T1. The SelectedT1 setter sets it for
        /// a non-null product, and SetData sets it when no sub product matches.
        /// </summary>
        private ProductInfo t1;
        /// <summary>
        /// Uses the 1-based numbering from GetChannelsOfProduct, and is 0 after choosing a product
        /// whose channel list is empty.
        /// </summary>
        private int selectedT1ChannelNumber;
        private PhysicalQuantity rthjaT1;
        private PhysicalQuantity fsw;
        private string id;
        private bool readOnly;
        private ProductDataDTO selectedT1;
        private List<int> t1Channels;
        /// <summary>
        /// Holds the DTO last passed to SetData; SetReadOnly reloads from it, and GetTopology
        /// builds a new object instead of changing it.
        /// </summary>
        private AsyncSepicVoltageTopologyDTO topologyDTO;

        public AsyncSepicVoltageEditorViewModel(
            IDialogUtility dialogUtility,
            ICalculationQueryService queryService,
            AsyncSepicVoltageTopologyDTO topologyDTO,
            TopologyTypeDTO topologyType,
            List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // Runs after the base constructor, so SubProducts already holds the list that SetData
            // searches.
            SetData(topologyDTO);
        }

        public void SetReadOnly()
        {
            // Reloading first drops any edits made since the last SetData, so the locked view
            // shows the stored record.
            SetData(topologyDTO);
            ReadOnly = true;
        }

        public void SetEditable()
        {
            // Only clears the flag; the current field values stay as they are.
            ReadOnly = false;
        }

        /// <summary>
        /// Only stored and notified; none of the setters in this class check it.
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

        public double D1Vf
        {
            get { return d1Vf.Value; }
            set
            {
                // Only the magnitude is replaced: a new PhysicalQuantity is built with the unit
                // already held, so entering 0.7 keeps whatever unit the DTO supplied.
                d1Vf = new PhysicalQuantity(value, d1Vf.Unit);
                OnPropertyChanged("D1Vf");
            }
        }

        public double D1R
        {
            get { return d1R.Value; }
            set
            {
                d1R = new PhysicalQuantity(value, d1R.Unit);
                OnPropertyChanged("D1R");
            }
        }

        public double D1Crt
        {
            get { return d1Crt.Value; }
            set
            {
                d1Crt = new PhysicalQuantity(value, d1Crt.Unit);
                OnPropertyChanged("D1Crt");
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

        public double Fsw
        {
            get { return fsw.Value; }
            set
            {
                fsw = new PhysicalQuantity(value, fsw.Unit);
                OnPropertyChanged("Fsw");
            }
        }

        public void SetData(
            AsyncSepicVoltageTopologyDTO topologyDTO)
        {
            // Kept so SetReadOnly can restore this record later.
            this.topologyDTO = topologyDTO;
            id = topologyDTO.Id;
            // Each value is copied whole, unit included; the double properties later change only
            // the magnitude.
            lL = topologyDTO.LL;
            lEsr = topologyDTO.LEsr;
            cinC = topologyDTO.CinC;
            cinEsr = topologyDTO.CinEsr;
            coutC = topologyDTO.CoutC;
            coutEsr = topologyDTO.CoutEsr;
            cSepicC = topologyDTO.CSepicC;
            cSepicEsr = topologyDTO.CSepicEsr;
            rthjaT1 = topologyDTO.RthjaT1;
            fsw = topologyDTO.Fsw;
            rswcs = topologyDTO.Rswcs;
            d1Vf = topologyDTO.D1Vf;
            d1R = topologyDTO.D1R;
            d1Crt = topologyDTO.D1Crt;
            // Matches on ProductInfo.Id. If no sub product has that id, SelectedT1 becomes null,
            // t1 is taken from the record and T1Channels keeps the values from the previous product.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Id == topologyDTO.T1.Id);
            if (SelectedT1 == null)
                t1 = topologyDTO.T1;
            // This is written after the SelectedT1 setter has run. The record's channel therefore
            // replaces whatever that setter chose, and the setter's range check compared against
            // the previous channel number.
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            // The fields were written directly, bypassing the property setters, so the view is
            // only told about them here.
            UpdateGui();
        }

        private void UpdateGui()
        {
            // Names must match the property names exactly, including CsepicC and CsepicEsr with a
            // lowercase s, or the view will not refresh those values.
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
        }

        /// <summary>
        /// Builds a new DTO from the current fields. T1 is the ProductInfo of the last non-null
        /// product selected, or the record's T1 if SetData found no match, and the channel number
        /// is not checked against T1Channels.
        /// </summary>
        public AsyncSepicVoltageTopologyDTO GetTopology()
        {
            return new AsyncSepicVoltageTopologyDTO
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
                D1Vf = d1Vf,
                D1R = d1R,
                D1Crt = d1Crt,
                CSepicC = cSepicC,
                CSepicEsr = cSepicEsr
            };
        }

        public double LL
        {
            get { return lL.Value; }
            set
            {
                // Follows the same pattern as D1Vf: setting 4.7 replaces the magnitude of lL and
                // leaves its unit unchanged.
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

        public double CsepicC
        {
            get { return cSepicC.Value; }
            set
            {
                cSepicC = new PhysicalQuantity(value, cSepicC.Unit);
                OnPropertyChanged("CsepicC");
            }
        }

        public double CsepicEsr
        {
            get { return cSepicEsr.Value; }
            set
            {
                cSepicEsr = new PhysicalQuantity(value, cSepicEsr.Unit);
                OnPropertyChanged("CsepicEsr");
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
                // The value is stored even when null, so clearing the selection leaves t1,
                // T1Channels and the channel number as they were.
                selectedT1 = value;
                if (value != null)
                {
                    // Rebuilt on every non-null selection, so the channel choices follow the
                    // product's ChannelCount.
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    // Example: with channel 3 selected and a product with ChannelCount 2, the list
                    // is [1, 2], so the channel falls back to 1. With ChannelCount 0 the list is
                    // empty and FirstOrDefault gives 0.
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    // GetTopology's T1 therefore follows the last non-null selection rather than
                    // the loaded record.
                    t1 = selectedT1.ProductInfo;
                }
                OnPropertyChanged("SelectedT1");
            }
        }

        /// <summary>
        /// Channels are numbered from 1: a channelCount of 3 gives [1, 2, 3], and 0 or a negative
        /// count gives an empty list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            var result = new List<int>();

            for (int index = 1; index <= channelCount; index++)
                result.Add(index);

            return result;
        }

        public List<int> T1Channels
        {
            get { return t1Channels; }
            set
            {
                // The whole list is replaced rather than edited in place, so this notification is
                // what tells the view the choices changed.
                t1Channels = value;
                OnPropertyChanged("T1Channels");
            }
        }

        public int SelectedT1ChannelNumber
        {
            get { return selectedT1ChannelNumber; }
            set
            {
                // There is no range check here; any number is accepted and later written by
                // GetTopology.
                selectedT1ChannelNumber = value;
                OnPropertyChanged("SelectedT1ChannelNumber");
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
    }
}
