/*
 * Keeps editable copies of a high-side gate-driver topology's values, with one product selection,
 * T1, for a WPF editor. SetData copies the DTO into fields, resolves T1 in SubProducts and then
 * notifies the bound properties; quantity setters change the number and keep the unit. GetTopology
 * builds a new DTO from the fields with the Id of the stored DTO, which is never modified, so
 * SetReadOnly can restore it and drop unsaved edits.
 */
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    public class GateDriverHighSideEditorViewModel : DefaultTopologyEditorViewModel
    {
        #region Fields

        /// <summary>
        /// _t1 follows _selectedT1's ProductInfo whenever a non-null product is chosen; _t1Channels
        /// lists 1 through that product's ChannelCount.
        /// </summary>
        private ProductDataDTO _selectedT1;
        private List<int> _t1Channels;
        private ProductInfo _t1;
        private int _selectedT1ChannelNumber;

        private PhysicalQuantity _rthjaT1;
        /// <summary>
        /// A plain count with no unit and no range check, copied unchanged into the DTO.
        /// </summary>
        private int _mosfetInParallel;
        private PhysicalQuantity _rGate;
        private PhysicalQuantity _rntc;
        private PhysicalQuantity _bntc;
        private PhysicalQuantity _rshuntR;

        private bool _readOnly;

        /// <summary>
        /// The DTO last given to SetData; it supplies the Id in GetTopology and is the restore
        /// point for SetReadOnly.
        /// </summary>
        private GateDriverHighSideTopologyDTO _topologyDTO;
        #endregion

        public GateDriverHighSideEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, GateDriverHighSideTopologyDTO topologyDTO,
            TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            SetData(topologyDTO);
        }
        /// <summary>
        /// Reloads the stored DTO before locking, discarding any values edited through the
        /// properties since the last SetData.
        /// </summary>
        public void SetReadOnly()
        {
            SetData(_topologyDTO);
            ReadOnly = true;
        }

        public void SetEditable()
        {
            ReadOnly = false;
        }


        /// <summary>
        /// Notifies on every set, including when the value does not change.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }

        /// <summary>
        /// Reads through PhysicalQuantity's explicit conversion to double; setting it rebuilds the
        /// quantity with the same unit.
        /// </summary>
        public double RthjaT1
        {
            get { return (double)_rthjaT1; }
            set
            {
                _rthjaT1 = new PhysicalQuantity(value, _rthjaT1.Unit);
                OnPropertyChanged("RthjaT1");
            }
        }
        public int MosfetInParallel
        {
            get { return _mosfetInParallel; }
            set
            {
                _mosfetInParallel = value;
                OnPropertyChanged("MosfetInParallel");
            }
        }
        public double RGate
        {
            get { return (double)_rGate; }
            set
            {
                _rGate = new PhysicalQuantity(value, _rGate.Unit);
                OnPropertyChanged("RGate");
            }
        }
        public double RNtc
        {
            get { return (double)_rntc; }
            set
            {
                _rntc = new PhysicalQuantity(value, _rntc.Unit);
                OnPropertyChanged("RNtc");
            }
        }
        public double BNtc
        {
            get { return (double)_bntc; }
            set
            {
                _bntc = new PhysicalQuantity(value, _bntc.Unit);
                OnPropertyChanged("BNtc");
            }
        }
        public double RshuntR
        {
            get { return (double)_rshuntR; }
            set
            {
                _rshuntR = new PhysicalQuantity(value, _rshuntR.Unit);
                OnPropertyChanged("RshuntR");
            }
        }

        /// <summary>
        /// Writes fields directly, so no property notifications fire until UpdateGui at the end.
        /// </summary>
        public void SetData(GateDriverHighSideTopologyDTO topologyDTO)
        {
            _topologyDTO = topologyDTO;
            _t1 = _topologyDTO.T1;
            _rthjaT1 = _topologyDTO.RthjaT1;
            _mosfetInParallel = _topologyDTO.MosfetInParallel;
            _rGate = _topologyDTO.RGate;
            _rntc = _topologyDTO.RNtc;
            _bntc = _topologyDTO.BNtc;
            _rshuntR = _topologyDTO.RshuntR;

            // An unmatched T1 leaves SelectedT1 null while T1Channels and _t1 keep their values. A
            // matched one may get a fallback channel, because the setter compares against the
            // previous channel number.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(_topologyDTO.T1));
            // Placed after SelectedT1 so that the DTO's channel number wins over any fallback; the
            // field write raises no notification.
            _selectedT1ChannelNumber = _topologyDTO.T1ChannelNumber;
            UpdateGui();
        }

        /// <summary>
        /// T1Channels is not listed; it is announced only by the SelectedT1 setter.
        /// </summary>
        private void UpdateGui()
        {
            OnPropertyChanged("SelectedT1");
            OnPropertyChanged("SelectedT1ChannelNumber");
            OnPropertyChanged("RthjaT1");
            OnPropertyChanged("MosfetInParallel");
            OnPropertyChanged("RGate");
            OnPropertyChanged("RNtc");
            OnPropertyChanged("BNtc");
            OnPropertyChanged("RshuntR");
        }
        /// <summary>
        /// Returns a fresh DTO; Id comes from _topologyDTO and everything else from the current
        /// fields.
        /// </summary>
        public GateDriverHighSideTopologyDTO GetTopology()
        {
            var topology = new GateDriverHighSideTopologyDTO
            {
                Id = _topologyDTO.Id,
                BNtc = _bntc,
                MosfetInParallel = _mosfetInParallel,
                RGate = _rGate,
                RNtc = _rntc,
                RshuntR = _rshuntR,
                RthjaT1 = _rthjaT1,
                T1 = _t1,
                T1ChannelNumber = _selectedT1ChannelNumber
            };
            return topology;
        }
        #region General Topology Information
        /// <summary>
        /// A non-null product rebuilds T1Channels and resets a channel that is not listed to the
        /// first one, so ChannelCount 2 with channel 5 selects 1. An empty list gives 0.
        /// </summary>
        public ProductDataDTO SelectedT1
        {
            get { return _selectedT1; }
            set
            {
                _selectedT1 = value;
                if (value != null)
                {
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T1Channels.Contains(_selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    _t1 = _selectedT1.ProductInfo;
                }
                OnPropertyChanged("SelectedT1");
            }
        }
        /// <summary>
        /// Builds 1 through channelCount in order, so 3 gives [1, 2, 3]; zero or a negative count
        /// gives an empty list.
        /// </summary>
        private List<int> GetChannelsOfProduct(int channelCount)
        {
            var channels = new List<int>();
            for (var i = 1; i <= channelCount; i++)
            {
                channels.Add(i);
            }
            return channels;
        }
        public List<int> T1Channels
        {
            get { return _t1Channels; }
            set
            {
                _t1Channels = value;
                OnPropertyChanged("T1Channels");
            }
        }
        /// <summary>
        /// Not checked against T1Channels; only the SelectedT1 setter keeps it in range.
        /// </summary>
        public int SelectedT1ChannelNumber
        {
            get { return _selectedT1ChannelNumber; }
            set
            {
                _selectedT1ChannelNumber = value;
                OnPropertyChanged("SelectedT1ChannelNumber");
            }
        }
        #endregion
    }
}
