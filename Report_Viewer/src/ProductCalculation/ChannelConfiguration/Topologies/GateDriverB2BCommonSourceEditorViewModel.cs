/*
 * Keeps editable copies of a back-to-back common-source gate-driver topology's values, with two
 * product selections, T1 and T2, each with its own channel list and chosen channel. SetData copies
 * the DTO's values into fields, looks up both products in SubProducts and then raises change
 * notifications for the bound properties. Quantity setters replace the number and keep the unit.
 * GetTopology builds a fresh DTO from the fields and reuses the Id of the DTO last given to
 * SetData. That DTO is never changed here, which lets SetReadOnly drop unsaved edits by reloading
 * it.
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
    public class GateDriverB2BCommonSourceEditorViewModel : DefaultTopologyEditorViewModel
    {
        #region Fields

        /// <summary>
        /// _t1 and _t2 hold the ProductInfo written out by GetTopology; each selection setter
        /// updates its own one when given a non-null product.
        /// </summary>
        private ProductInfo _t1;
        private int _selectedT1ChannelNumber;
        private PhysicalQuantity _rthjaT1;
        private ProductDataDTO _selectedT1;
        private List<int> _t1Channels;
        private ProductDataDTO _selectedT2;
        private List<int> _t2Channels;
        private ProductInfo _t2;
        private int _selectedT2ChannelNumber;
        private PhysicalQuantity _rthjaT2;
        /// <summary>
        /// Plain parallel counts with no unit and no range check; whatever the setters receive is
        /// copied as-is into the DTO.
        /// </summary>
        private int _mosfetInParallel1;
        private int _mosfetInParallel2;
        private PhysicalQuantity _rGate;
        private PhysicalQuantity _rntc;
        private PhysicalQuantity _bntc;
        private PhysicalQuantity _rshuntR;
        private string _id;

        private bool _readOnly;

        /// <summary>
        /// The last DTO passed to SetData and the source of the Id in GetTopology; it is read but
        /// never modified.
        /// </summary>
        private GateDriverBackToBackCommonSourceTopologyDTO _topologyDTO;

        #endregion

        /// <summary>
        /// SetData runs right after the base constructor, so the fields and both product selections
        /// are filled before any getter is read.
        /// </summary>
        public GateDriverB2BCommonSourceEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, GateDriverBackToBackCommonSourceTopologyDTO topologyDTO,
            TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            SetData(topologyDTO);
        }

        /// <summary>
        /// Reloads the stored DTO first, so values changed through the properties since the last
        /// SetData are thrown away before the editor is locked.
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
        /// Each set raises a notification, even if the flag already had that value.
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
        public double RthjaT1
        {
            get { return _rthjaT1.Value; }
            set
            {
                _rthjaT1 = new PhysicalQuantity(value, _rthjaT1.Unit);
                OnPropertyChanged("RthjaT1");
            }
        }
        public int MosfetInParallel1
        {
            get { return _mosfetInParallel1; }
            set
            {
                _mosfetInParallel1 = value;
                OnPropertyChanged("MosfetInParallel1");
            }
        }
        public int MosfetInParallel2
        {
            get { return _mosfetInParallel2; }
            set
            {
                _mosfetInParallel2 = value;
                OnPropertyChanged("MosfetInParallel2");
            }
        }
        /// <summary>
        /// Reads the quantity through its explicit conversion to double; the setter keeps _rGate's
        /// unit and replaces only the number.
        /// </summary>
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
            // Setting 0.01 produces a new quantity of 0.01 in the unit _rshuntR already carried.
            set
            {
                _rshuntR = new PhysicalQuantity(value, _rshuntR.Unit);
                OnPropertyChanged("RshuntR");
            }
        }
        /// <summary>
        /// Assigns fields directly, bypassing the setters, so the bound properties stay silent
        /// until UpdateGui.
        /// </summary>
        public void SetData(GateDriverBackToBackCommonSourceTopologyDTO topologyDTO)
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

            // Both products are resolved by ProductInfo equality. An unmatched one becomes a null
            // selection, and its channel list and ProductInfo field keep their earlier values. A
            // matched one may get a fallback channel, chosen against the channel number still held
            // from before.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            SelectedT2 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
            // Set after both selections so that the DTO's channel numbers override any fallback
            // the selection setters picked; these field writes raise no notification themselves.
            _selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
            _selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;
            // Needed because nothing above went through a setter.
            UpdateGui();
        }

        /// <summary>
        /// T1Channels and T2Channels are not announced here; only their selection setters raise
        /// those.
        /// </summary>
        private void UpdateGui()
        {
            OnPropertyChanged("SelectedT1");
            OnPropertyChanged("SelectedT1ChannelNumber");
            OnPropertyChanged("RthjaT1");
            OnPropertyChanged("MosfetInParallel1");
            OnPropertyChanged("SelectedT2");
            OnPropertyChanged("SelectedT2ChannelNumber");
            OnPropertyChanged("RthjaT2");
            OnPropertyChanged("MosfetInParallel2");
            OnPropertyChanged("RGate");
            OnPropertyChanged("RNtc");
            OnPropertyChanged("BNtc");
            OnPropertyChanged("RshuntR");
        }
        /// <summary>
        /// Returns a new DTO with Id taken from _topologyDTO and every other value from the current
        /// fields.
        /// </summary>
        public GateDriverBackToBackCommonSourceTopologyDTO GetTopology()
        {
            var topology = new GateDriverBackToBackCommonSourceTopologyDTO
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
            return topology;
        }

        #region General Topology Information
        /// <summary>
        /// A non-null product rebuilds T1Channels and pulls the channel into range; for example,
        /// ChannelCount 4 with channel 6 selects 1. A product with ChannelCount 0 yields an empty
        /// list and channel 0.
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
        /// Mirrors SelectedT1 for the T2 fields. The two selections are independent, so choosing
        /// one never changes the other's channels.
        /// </summary>
        public ProductDataDTO SelectedT2
        {
            get { return _selectedT2; }
            set
            {
                _selectedT2 = value;
                if (value != null)
                {
                    T2Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T2Channels.Contains(_selectedT2ChannelNumber)) SelectedT2ChannelNumber = T2Channels.FirstOrDefault();
                    _t2 = _selectedT2.ProductInfo;
                }
                OnPropertyChanged("SelectedT2");
            }
        }
        /// <summary>
        /// This setter does not check the value against T2Channels; only the SelectedT2 setter
        /// does.
        /// </summary>
        public int SelectedT2ChannelNumber
        {
            get { return _selectedT2ChannelNumber; }
            set
            {
                _selectedT2ChannelNumber = value;
                OnPropertyChanged("SelectedT2ChannelNumber");
            }
        }
        public double RthjaT2
        {
            get { return (double)_rthjaT2; }
            set
            {
                _rthjaT2 = new PhysicalQuantity(value, _rthjaT2.Unit);
                OnPropertyChanged("RthjaT2");
            }
        }
        /// <summary>
        /// Produces 1 through channelCount in order, so 2 gives [1, 2]; zero or a negative count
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
        public List<int> T2Channels
        {
            get { return _t2Channels; }
            set
            {
                _t2Channels = value;
                OnPropertyChanged("T2Channels");
            }
        }
        /// <summary>
        /// Accepts any value; only the SelectedT1 setter keeps it within T1Channels.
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
