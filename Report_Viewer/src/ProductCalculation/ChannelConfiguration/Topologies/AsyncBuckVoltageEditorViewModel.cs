/*
 * Keeps the editable values of an AsyncBuckVoltageTopologyDTO as PhysicalQuantity fields and
 * offers each to bindings as a bare double, so the UI changes the number but never the unit.
 * SetData fills the fields from a record and picks the T1 entry and its channel list. It then
 * calls UpdateGui so the bound views refresh. GetTopology reverses the flow and packs the current
 * fields into a new record. The record last passed to SetData is remembered, so SetReadOnly can
 * restore it before locking the editor.
 */
using DALDAREL.Gui.WPF.Dialogs;
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class AsyncBuckVoltageEditorViewModel : DefaultTopologyEditorViewModel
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
        private PhysicalQuantity rswcs;
        /// <summary>
        /// Product that GetTopology writes out. It is set from the record and overwritten by each
        /// non-null SelectedT1, so it stays unchanged while the selection is null.
        /// </summary>
        private ProductInfo t1;
        /// <summary>
        /// Channel of T1, counted from 1. Only the SelectedT1 setter compares it with T1Channels.
        /// </summary>
        private int selectedT1ChannelNumber;
        private PhysicalQuantity rthjaT1;
        private PhysicalQuantity fsw;
        /// <summary>
        /// Copied from the record and returned unchanged by GetTopology. No property exposes it for
        /// editing.
        /// </summary>
        private string id;
        private bool readOnly;

        public AsyncBuckVoltageEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, AsyncBuckVoltageTopologyDTO topologyDTO,
            TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            // SetData reads the inherited SubProducts, and it runs here after the base constructor
            // has finished.
            SetData(topologyDTO);
        }

        private ProductDataDTO selectedT1;
        private List<int> t1Channels;
        /// <summary>
        /// The record from the last SetData call. It is never changed by GetTopology, so
        /// SetReadOnly can restore from it.
        /// </summary>
        private AsyncBuckVoltageTopologyDTO topologyDTO;

        public void SetReadOnly()
        {
            // Restores the stored record first, so unsaved edits are lost when the editor is
            // locked.
            SetData(topologyDTO);
            ReadOnly = true;
        }

        public void SetEditable()
        {
            // Unlocks without reloading, so the values already shown stay as they are.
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

        public double D1Vf
        {
            get
            {
                return d1Vf.Value;
            }

            set
            {
                // Builds a new quantity from the typed number and the old unit. If d1Vf holds 1.2
                // in some unit, entering 0.9 leaves 0.9 in that unit. Every double property here
                // follows the same rule.
                d1Vf = new PhysicalQuantity(value, d1Vf.Unit);
                OnPropertyChanged("D1Vf");
            }
        }

        public double D1R
        {
            get
            {
                return d1R.Value;
            }

            set
            {
                d1R = new PhysicalQuantity(value, d1R.Unit);
                OnPropertyChanged("D1R");
            }
        }

        public double D1Crt
        {
            get
            {
                return d1Crt.Value;
            }

            set
            {
                d1Crt = new PhysicalQuantity(value, d1Crt.Unit);
                OnPropertyChanged("D1Crt");
            }
        }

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

        public void SetData(AsyncBuckVoltageTopologyDTO topologyDTO)
        {
            // Remembered as the source that SetReadOnly reloads.
            this.topologyDTO = topologyDTO;

            id = topologyDTO.Id;
            // Direct field writes skip the setters and their notifications. UpdateGui raises all
            // of them once at the end.
            lL = topologyDTO.LL;
            lEsr = topologyDTO.LEsr;
            cinC = topologyDTO.CinC;
            cinEsr = topologyDTO.CinEsr;
            coutC = topologyDTO.CoutC;
            coutEsr = topologyDTO.CoutEsr;

            // As in the current variant, t1 is copied from the record here. SelectedT1 replaces it
            // when a matching product is found.
            t1 = topologyDTO.T1;
            rthjaT1 = topologyDTO.RthjaT1;
            fsw = topologyDTO.Fsw;
            rswcs = topologyDTO.Rswcs;
            d1Vf = topologyDTO.D1Vf;
            d1R = topologyDTO.D1R;
			d1Crt = topologyDTO.D1Crt;

            // Products are matched by ProductInfo.Id, not by equality. If nothing matches, t1
            // keeps the value from the record.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Id == topologyDTO.T1.Id);
            // Set after SelectedT1, so the record's channel number wins over any fallback the
            // setter chose. A record with channel 3 stays on 3.
            selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;

            UpdateGui();
        }

        /// <summary>
        /// Tells bindings to read every value that SetData wrote into the fields. A misspelled name
        /// leaves that control showing its previous value.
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
            OnPropertyChanged("D1Vf");
            OnPropertyChanged("D1R");
            OnPropertyChanged("D1Crt");
        }

        /// <summary>
		/// Creates a topology instance from the current values of the view model.
		/// </summary>
        public AsyncBuckVoltageTopologyDTO GetTopology()
        {
            // Produces a new record from the current fields without touching the stored one. T1 is
            // the record's product or the last non-null selection.
            var topology = new AsyncBuckVoltageTopologyDTO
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
            };

            return topology;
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
        public ProductDataDTO SelectedT1
        {
            get
            {
                return selectedT1;
            }

            set
            {
                // With null, only selectedT1 changes. The t1 field and T1Channels keep their
                // earlier values, so GetTopology still returns the previous product.
                selectedT1 = value;

                if (value != null)
                {
                    // The list is rebuilt before the current channel is tested against it. For
                    // example, with channel 4 selected and ChannelCount 2, the list is [1, 2] and
                    // the channel drops to 1. With ChannelCount 0, FirstOrDefault returns 0.
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    t1 = selectedT1.ProductInfo;
                }

                OnPropertyChanged("SelectedT1");
            }
        }
        /// <summary>
        /// Returns the channel numbers 1 through channelCount, so 3 gives [1, 2, 3]. Zero or a
        /// negative count returns an empty list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            List<int> channels = new List<int>();

            for (int i = 1; i <= channelCount; i++)
            {
                channels.Add(i);
            }

            return channels;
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
                // Stores any int, even one missing from T1Channels.
                selectedT1ChannelNumber = value;
                OnPropertyChanged("SelectedT1ChannelNumber");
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
