/*
 * Holds the values of one topology DTO for editing: products T1 and T2, each with a channel
 * number, thermal resistance and parallel count, plus the quantities RGate, RNtc, BNtc and
 * RshuntR. SetData fills private fields from the DTO, resolves T1 and T2 to entries of the
 * inherited SubProducts list, and then announces all values at once. Individual setters change one
 * field and notify that name only. GetTopology turns the fields back into a fresh DTO. SetReadOnly
 * restores the last loaded DTO before locking, so edits made in the meantime are lost.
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
    public class CfgGateDriverDoubleHighSideEditorViewModel : DefaultTopologyEditorViewModel
    {
        #region private backing fields.

        /// <summary>
        /// Written out by GetTopology as T1. It comes from the DTO in SetData and is overwritten by
        /// the ProductInfo of any non-null SelectedT1.
        /// </summary>
        private ProductInfo _t1;
        private int _selectedT1ChannelNumber;
        /// <summary>
        /// Kept as PhysicalQuantity; the double-typed properties swap only the number and keep the
        /// existing unit.
        /// </summary>
        private PhysicalQuantity _rthjaT1;

        private ProductDataDTO _selectedT1;
        private List<int> _t1Channels;

        private ProductDataDTO _selectedT2;
        private List<int> _t2Channels;

        private ProductInfo _t2;
        private int _selectedT2ChannelNumber;
        private PhysicalQuantity _rthjaT2;

        private int _mosfetInParallel1;
        private int _mosfetInParallel2;

        private PhysicalQuantity _rGate;
        private PhysicalQuantity _rntc;
        private PhysicalQuantity _bntc;
        private PhysicalQuantity _rshuntR;

        private string _id;

        #endregion

        public CfgGateDriverDoubleHighSideEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService,
            CfgGateDriverDoubleHighSideTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            SetData(topologyDTO);
        }

        /// <summary>
        /// Set by SetData only. It supplies the Id in GetTopology and the values SetReadOnly
        /// restores.
        /// </summary>
        private CfgGateDriverDoubleHighSideTopologyDTO _topologyDTO;
        /// <summary>
        /// SetData runs first, so the view shows the stored DTO again, not unsaved edits, when it
        /// becomes read-only.
        /// </summary>
        public void SetReadOnly()
        {
            SetData(_topologyDTO);
            ReadOnly = true;
        }

        /// <summary>
        /// Leaves every field untouched and only lifts the read-only flag.
        /// </summary>
        public void SetEditable()
        {
            ReadOnly = false;
        }

        #region additional properties.
        private bool _readOnly;
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                OnPropertyChanged(nameof(ReadOnly));
            }
        }


        #endregion

        #region exposed properties
        /// <summary>
        /// Unlike the other quantity getters, this one reads Value explicitly. Setting 0.8 stores
        /// new PhysicalQuantity(0.8, _rthjaT1.Unit).
        /// </summary>
        public double RthjaT1
        {
            get { return _rthjaT1.Value; }
            set
            {
                _rthjaT1 = new PhysicalQuantity(value, _rthjaT1.Unit);
                OnPropertyChanged(nameof(RthjaT1));
            }
        }

        public int MosfetInParallel1
        {
            get { return _mosfetInParallel1; }
            set
            {
                _mosfetInParallel1 = value;
                OnPropertyChanged(nameof(MosfetInParallel1));
            }
        }

        public int MosfetInParallel2
        {
            get { return _mosfetInParallel2; }
            set
            {
                _mosfetInParallel2 = value;
                OnPropertyChanged(nameof(MosfetInParallel2));
            }
        }

        /// <summary>
        /// The getter hands back a PhysicalQuantity where a double is expected, which relies on a
        /// conversion PhysicalQuantity defines.
        /// </summary>
        public double RGate
        {
            get { return _rGate; }
            set
            {
                _rGate = new PhysicalQuantity(value, _rGate.Unit);
                OnPropertyChanged(nameof(RGate));
            }
        }

        public double RNtc
        {
            get { return _rntc; }
            set
            {
                _rntc = new PhysicalQuantity(value, _rntc.Unit);
                OnPropertyChanged(nameof(RNtc));
            }
        }

        public double BNtc
        {
            get { return _bntc; }
            set
            {
                _bntc = new PhysicalQuantity(value, _bntc.Unit);
                OnPropertyChanged(nameof(BNtc));
            }
        }

        public double RshuntR
        {
            get { return _rshuntR; }
            set
            {
                _rshuntR = new PhysicalQuantity(value, _rshuntR.Unit);
                OnPropertyChanged(nameof(RshuntR));
            }
        }
        #endregion



        /// <summary>
        /// Fields are written directly, bypassing the setters, so change notifications are deferred
        /// to UpdateGui at the end.
        /// </summary>
        public void SetData(CfgGateDriverDoubleHighSideTopologyDTO topologyDTO)
        {
            _topologyDTO = topologyDTO;
            _t1 = topologyDTO.T1;
            _rthjaT1 = topologyDTO.RthjaT1;
            _mosfetInParallel1 = topologyDTO.MosfetInParallelT1;

            _t2 = topologyDTO.T2;
            _rthjaT2 = topologyDTO.RthjaT2;
            _mosfetInParallel2 = topologyDTO.MosfetInParallelT2;

            _rGate = topologyDTO.RGate;
            _rntc = topologyDTO.RNtc;
            _bntc = topologyDTO.BNtc;
            _rshuntR = topologyDTO.RshuntR;

            // The selection setters run here. An unmatched product gives null, which leaves the
            // channel list unset and keeps the DTO product in _t1.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            SelectedT2 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));

            // Must follow the two selections. Their setters may replace an out-of-list channel
            // with the first listed one, and these lines restore the DTO's numbers afterwards.
            _selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            _selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;

            UpdateGui();
        }

        /// <summary>
        /// Raises a notification for each value the view binds to, covering everything SetData
        /// wrote silently.
        /// </summary>
        private void UpdateGui()
        {
            OnPropertyChanged(nameof(SelectedT1));
            OnPropertyChanged(nameof(SelectedT1ChannelNumber));
            OnPropertyChanged(nameof(RthjaT1));
            OnPropertyChanged(nameof(MosfetInParallel1));
            OnPropertyChanged(nameof(SelectedT2));
            OnPropertyChanged(nameof(SelectedT2ChannelNumber));
            OnPropertyChanged(nameof(RthjaT2));
            OnPropertyChanged(nameof(MosfetInParallel2));
            OnPropertyChanged(nameof(RGate));
            OnPropertyChanged(nameof(RNtc));
            OnPropertyChanged(nameof(BNtc));
            OnPropertyChanged(nameof(RshuntR));
        }


        /// <summary>
        /// Builds a new DTO from the current fields. The Id comes from the DTO last passed to
        /// SetData, and the quantities keep their units because the fields, not the double
        /// properties, are used.
        /// </summary>
        public CfgGateDriverDoubleHighSideTopologyDTO GetTopology()
        {
            var dto = new CfgGateDriverDoubleHighSideTopologyDTO
            {
                Id = _topologyDTO.Id,
                BNtc = _bntc,
                MosfetInParallelT1 = _mosfetInParallel1,
                MosfetInParallelT2 = _mosfetInParallel2,
                RGate = _rGate,
                RNtc = _rntc,
                RshuntR = _rshuntR,
                RthjaT1 = _rthjaT1,
                T1 = _t1,
                T1ChannelNumber = _selectedT1ChannelNumber,
                RthjaT2 = _rthjaT2,
                T2 = _t2,
                T2ChannelNumber = _selectedT2ChannelNumber
            };

            return dto;
        }

        /// <summary>
        /// With a null value only the reference and its notification change. Otherwise the channel
        /// list, a possibly reset channel and _t1 follow the new product.
        /// </summary>
        public ProductDataDTO SelectedT1
        {
            get { return _selectedT1; }
            set
            {
                _selectedT1 = value;

                // To avoid NullReferenceExceptions
                if (value != null)
                {
                    // A product with 4 channels gives [1, 2, 3, 4]. A current channel of 6 is not
                    // listed, so it becomes 1. A product with no channels gives an empty list and
                    // channel 0.
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T1Channels.Contains(_selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    _t1 = _selectedT1.ProductInfo;
                }

                OnPropertyChanged(nameof(SelectedT1));
            }
        }

        public ProductDataDTO SelectedT2
        {
            get { return _selectedT2; }
            set
            {
                _selectedT2 = value;

                // To avoid NullReferenceExceptions
                if (value != null)
                {
                    T2Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T2Channels.Contains(_selectedT2ChannelNumber)) SelectedT2ChannelNumber = T2Channels.FirstOrDefault();
                    _t2 = _selectedT2.ProductInfo;
                }

                OnPropertyChanged(nameof(SelectedT2));
            }
        }

        public int SelectedT2ChannelNumber
        {
            get { return _selectedT2ChannelNumber; }
            set
            {
                _selectedT2ChannelNumber = value;
                OnPropertyChanged(nameof(SelectedT2ChannelNumber));
            }
        }

        public double RthjaT2
        {
            get { return _rthjaT2; }
            set
            {
                _rthjaT2 = new PhysicalQuantity(value, _rthjaT2.Unit);
                OnPropertyChanged(nameof(RthjaT2));
            }
        }

        /// <summary>
        /// Yields 1 up to channelCount inclusive; zero or a negative count returns an empty list.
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

        /// <summary>
        /// Null until a non-null product is selected, because only SelectedT1 assigns it.
        /// </summary>
        public List<int> T1Channels
        {
            get { return _t1Channels; }
            set
            {
                _t1Channels = value;
                OnPropertyChanged(nameof(T1Channels));
            }
        }

        public List<int> T2Channels
        {
            get { return _t2Channels; }
            set
            {
                _t2Channels = value;
                OnPropertyChanged(nameof(T2Channels));
            }
        }

        public int SelectedT1ChannelNumber
        {
            get { return _selectedT1ChannelNumber; }
            set
            {
                _selectedT1ChannelNumber = value;
                OnPropertyChanged(nameof(SelectedT1ChannelNumber));
            }
        }
    }
}
