/*
 * Edits a communication load definition (bus type, baud rate, wire harness, freewheeling) through
 * bindable properties backed by one LoadDefinitionCommunicationDTO. The constructor sets the type
 * list and the read-only flag, then calls SetLoadDefinition. That call picks the DTO as the bulb
 * mask does, but uses the communication preset, and builds the inherited I-t curve view model. No
 * handler is attached to the curve view model here. GetLoadDefinition writes the curve back and
 * returns the same DTO instance.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using System.Linq;
using System;


namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    public class CommunicationLoadMaskViewModel : LoadMaskViewModel
    {
        #region Constructors

        public CommunicationLoadMaskViewModel(ICalculationQueryService calculationQueryService, LoadDefinitionDTO loadDefinition, string calculationPresetId, bool isReadOnly) : base(calculationQueryService, calculationPresetId) 
        {
            // Only these two names are offered, but SelectedType stores any string it is given.
            Types = new string[] { "LIN", "CAN" };
            IsReadOnly = isReadOnly;
            SetLoadDefinition(loadDefinition);
        }

        #endregion

        #region Properties

        private LoadDefinitionCommunicationDTO _loadDefinition;

        public string[] Types { get; set; }

        #endregion

        #region Methods

        public void SetLoadDefinition(LoadDefinitionDTO loadDefinition)
        {
            // A null or non-communication input falls back to the communication preset for the id.
            // It falls back to an empty DTO when there is no id or the service returns null.
            if (loadDefinition == null || loadDefinition.LoadType != LoadType.Communication)
            {
                _loadDefinition = (calculationPresetId == null) ? new LoadDefinitionCommunicationDTO() : (calculationQueryService.GetCommunicationPresets(calculationPresetId) ?? new LoadDefinitionCommunicationDTO());
            }
            else
            {
                _loadDefinition = (LoadDefinitionCommunicationDTO)loadDefinition;
            }

            if (_loadDefinition != null)
            {
                itCurveViewModel = new ItCurveViewModel(_loadDefinition.ItCurve, _loadDefinition.ItCurveCycles, IsReadOnly);
            }
            OnUpdate();
            OnPropertyChanged("ItCurveViewModel");
        }

        /// <summary>
        /// Curve points and cycles are copied in before returning, so the returned DTO reflects
        /// edits made in the curve view model.
        /// </summary>
        public LoadDefinitionCommunicationDTO GetLoadDefinition()
        {
            _loadDefinition.ItCurve = itCurveViewModel.ItCurveValues.ToList();
            _loadDefinition.ItCurveCycles = itCurveViewModel.ItCurveCycles;
            return _loadDefinition;
        }

        /// <summary>
        /// Notifies only these four properties; SetLoadDefinition announces the curve view model
        /// separately.
        /// </summary>
        private void OnUpdate()
        {
            OnPropertyChanged("Baudrate");
            OnPropertyChanged("SelectedType");
            OnPropertyChanged("WireHarness");
            OnPropertyChanged("Freewheeling");
        }

        #endregion

        #region Binding Properties

        public string SelectedType
        {
            get { return _loadDefinition.Type; }
            set
            {
                _loadDefinition.Type = value;
                OnPropertyChanged("SelectedType");
            }
        }

        public double Baudrate
        {
            get { return _loadDefinition.Baudrate.Value; }
            set
            {
                // Replaces only the number and keeps the stored unit, with no conversion.
                _loadDefinition.Baudrate = new PhysicalQuantity(value, _loadDefinition.Baudrate.Unit);
                OnPropertyChanged("Baudrate");
            }
        }

        public double WireHarness
        {
            get { return _loadDefinition.WireHarness.Value; }
            set
            {
                _loadDefinition.WireHarness = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(value, _loadDefinition.WireHarness.Unit);
                OnPropertyChanged("WireHarness");
            }
        }

        public bool Freewheeling
        {
            get { return _loadDefinition.Freewheeling; }
            set
            {
                _loadDefinition.Freewheeling = value;
                OnPropertyChanged("Freewheeling");
            }
        }

        #endregion
    }
}
