/*
 * Keeps editable copies of a cascaded-bridge topology's values for a WPF editor and builds a DTO
 * back from them. SetData copies each value from the DTO into private fields, then raises change
 * notifications for the bound properties. Each double property reads a field's number, and its
 * setter swaps in a new quantity with the same unit. GetTopology packs the fields into a fresh DTO
 * and never changes the one given to SetData, so SetReadOnly can roll back unsaved edits by
 * reloading that DTO. Choosing the T1 product rebuilds its channel list and keeps the chosen
 * channel inside it.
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
    public class CascadedBridgeEditorViewModel : DefaultTopologyEditorViewModel
    {
        #region Fields
        /// <summary>
        /// These quantities keep the unit they were loaded with; the property setters only ever
        /// replace the number.
        /// </summary>
        private PhysicalQuantity _cinC;
        private PhysicalQuantity _cinEsr;
        private PhysicalQuantity _coutC;
        private PhysicalQuantity _coutEsr;
        private PhysicalQuantity _d1Crt;
        private PhysicalQuantity _d1R;
        private PhysicalQuantity _d1Vf;
        private PhysicalQuantity _lEsr;
        private PhysicalQuantity _lL;
        private PhysicalQuantity _rshuntR;
        private PhysicalQuantity _rswcs;

        private ProductInfo _t1;
        private int _selectedT1ChannelNumber;
        private PhysicalQuantity _rthjaT1;
        private PhysicalQuantity _fsw;
        private ProductDataDTO _selectedT1;
        /// <summary>
        /// Holds 1 through the selected product's ChannelCount and is rebuilt each time SelectedT1
        /// gets a non-null value.
        /// </summary>
        private List<int> _t1Channels;
        private string _id;

        private bool _readOnly;

        /// <summary>
        /// The last DTO passed to SetData; nothing here modifies it, so it serves as the restore
        /// point for SetReadOnly.
        /// </summary>
        private CascadedBridgeTopologyDTO _topologyDTO;
        #endregion



        /// <summary>
        /// The base constructor runs first, then SetData fills the fields so that the getters have
        /// quantities to read.
        /// </summary>
        public CascadedBridgeEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, CascadedBridgeTopologyDTO topologyDTO,
            TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos)
            : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
        {
            SetData(topologyDTO);
        }

        /// <summary>
        /// Reloads the stored DTO before locking, so any value changed through the properties since
        /// the last SetData is discarded and the DTO's values are shown.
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
        /// Like every setter in this class, this raises a change notification on each set, even
        /// when the value is unchanged.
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
        /// Exposes only the number of the quantity; setting 0.7 builds a new PhysicalQuantity with
        /// 0.7 and whatever unit _d1Vf already had.
        /// </summary>
        public double D1Vf
        {
            get { return _d1Vf.Value; }
            set
            {
                _d1Vf = new PhysicalQuantity(value, _d1Vf.Unit);
                OnPropertyChanged("D1Vf");
            }
        }
        public double D1R
        {
            get { return _d1R.Value; }
            set
            {
                _d1R = new PhysicalQuantity(value, _d1R.Unit);
                OnPropertyChanged("D1R");
            }
        }
        public double D1Crt
        {
            get { return _d1Crt.Value; }
            set
            {
                _d1Crt = new PhysicalQuantity(value, _d1Crt.Unit);
                OnPropertyChanged("D1Crt");
            }
        }
        public double RshuntR
        {
            get { return _rshuntR.Value; }
            set
            {
                _rshuntR = new PhysicalQuantity(value, _rshuntR.Unit);
                OnPropertyChanged("RshuntR");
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
        public double Fsw
        {
            get { return _fsw.Value; }
            set
            {
                _fsw = new PhysicalQuantity(value, _fsw.Unit);
                OnPropertyChanged("Fsw");
            }
        }

        /// <summary>
        /// The fields are assigned directly rather than through the setters, so no notifications
        /// fire until UpdateGui runs at the end.
        /// </summary>
        public void SetData(CascadedBridgeTopologyDTO topologyDTO)
        {
            _topologyDTO = topologyDTO;
            _id = topologyDTO.Id;
            _lL = topologyDTO.LL;
            _lEsr = topologyDTO.LEsr;
            _cinC = topologyDTO.CinC;
            _cinEsr = topologyDTO.CinEsr;
            _coutC = topologyDTO.CoutC;
            _coutEsr = topologyDTO.CoutEsr;
            _t1 = topologyDTO.T1;
            _rthjaT1 = topologyDTO.RthjaT1;
            _fsw = topologyDTO.Fsw;
            _rswcs = topologyDTO.Rswcs;
            _d1Vf = topologyDTO.D1Vf;
            _d1R = topologyDTO.D1R;
            _d1Crt = topologyDTO.D1Crt;
            _rshuntR = topologyDTO.RshuntR;

            // Looks up the product whose ProductInfo equals the DTO's T1. If nothing matches,
            // SelectedT1 becomes null while T1Channels and _t1 keep their values. The setter
            // checks the channel number still held from before, so it may pick a fallback channel.
            SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
            // Written after SelectedT1 so that the DTO's channel number overrides any fallback the
            // setter chose. Because it goes straight to the field, no notification fires here.
            _selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;

            UpdateGui();
        }
        /// <summary>
        /// Announces each bound value property. T1Channels is not among them; only the SelectedT1
        /// setter announces it.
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
            OnPropertyChanged("RshuntR");
        }
        /// <summary>
        /// Builds a new DTO from the current fields, with Id as loaded by SetData; _topologyDTO
        /// stays as it was.
        /// </summary>
        public CascadedBridgeTopologyDTO GetTopology()
        {
            var topology = new CascadedBridgeTopologyDTO
            {
                Id = _id,
                LL = _lL,
                LEsr = _lEsr,
                CinC = _cinC,
                CinEsr = _cinEsr,
                CoutC = _coutC,
                CoutEsr = _coutEsr,
                T1 = _t1,
                T1ChannelNumber = _selectedT1ChannelNumber,
                RshuntR = _rshuntR,
                RthjaT1 = _rthjaT1,
                Fsw = _fsw,
                Rswcs = _rswcs,
                D1Vf = _d1Vf,
                D1R = _d1R,
                D1Crt = _d1Crt
            };
            return topology;
        }

        public double LL
        {
            get { return _lL.Value; }
            set
            {
                _lL = new PhysicalQuantity(value, _lL.Unit);
                OnPropertyChanged("LL");
            }
        }
        public double LEsr
        {
            get { return _lEsr.Value; }
            set
            {
                _lEsr = new PhysicalQuantity(value, _lEsr.Unit);
                OnPropertyChanged("LEsr");
            }
        }
        public double CinC
        {
            get { return _cinC.Value; }
            set
            {
                _cinC = new PhysicalQuantity(value, _cinC.Unit);
                OnPropertyChanged("CinC");
            }
        }
        public double CinEsr
        {
            get { return _cinEsr.Value; }
            set
            {
                _cinEsr = new PhysicalQuantity(value, _cinEsr.Unit);
                OnPropertyChanged("CinEsr");
            }
        }
        public double CoutC
        {
            get { return _coutC.Value; }
            set
            {
                _coutC = new PhysicalQuantity(value, _coutC.Unit);
                OnPropertyChanged("CoutC");
            }
        }
        public double CoutEsr
        {
            get { return _coutEsr.Value; }
            set
            {
                _coutEsr = new PhysicalQuantity(value, _coutEsr.Unit);
                OnPropertyChanged("CoutEsr");
            }
        }
        #region General Topology Information
        /// <summary>
        /// A null value changes only the reference and raises the notification. Otherwise the
        /// channel list is rebuilt, and a channel that is not in it is replaced by the first one.
        /// For example, with ChannelCount 2, channel 3 becomes 1; ChannelCount 0 gives an empty
        /// list, so the channel becomes 0.
        /// </summary>
        public ProductDataDTO SelectedT1
        {
            get
            {
                return _selectedT1;
            }
            set
            {
                _selectedT1 = value;
                if (value != null)
                {
                    T1Channels = GetChannelsOfProduct(value.ChannelCount);
                    if (!T1Channels.Contains(_selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
                    // Keeps _t1 in step with the selection so that GetTopology writes out the
                    // chosen product.
                    _t1 = _selectedT1.ProductInfo;
                }
                OnPropertyChanged("SelectedT1");
            }
        }
        /// <summary>
        /// Returns 1 through channelCount in ascending order, so 3 gives [1, 2, 3]; a count of zero
        /// or less gives an empty list.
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
        /// The value is not checked against T1Channels here; only the SelectedT1 setter pulls it
        /// back into range.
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
        public double Rswcs
        {
            get { return _rswcs.Value; }
            set
            {
                _rswcs = new PhysicalQuantity(value, _rswcs.Unit);
                OnPropertyChanged("Rswcs");
            }
        }
        #endregion
    }
}
