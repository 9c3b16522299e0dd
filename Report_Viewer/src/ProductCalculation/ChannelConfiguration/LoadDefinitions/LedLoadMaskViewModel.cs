/*
 * Edits an LED load definition by wrapping a LoadDefinitionLedDTO and exposing its fields as
 * bindable properties that read and write the DTO directly. SetLoadDefinition picks the DTO to
 * wrap, builds an ItCurveViewModel from its stored curve and refreshes every binding.
 * GetLoadDefinition copies the curve back into the DTO before handing it out. Curve recalculation
 * flows back through CalculatedEvent into IsCalcLoadActive, which can in turn overwrite LoadValue.
 */
using DALDAREL.Gui.WPF.Commands;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System;
using System.Linq;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    public class LedLoadMaskViewModel : LoadMaskViewModel
    {
        /// <summary>
        /// Every property getter and setter dereferences this field, so it must be set before any
        /// binding reads from the view model; the constructor sets it through SetLoadDefinition.
        /// </summary>
        private LoadDefinitionLedDTO _loadDefinition;

        public LedLoadMaskViewModel(ICalculationQueryService calculationQueryService,
            LoadDefinitionDTO loadDefinition, string calculationPresetId, Boolean isReadOnly) : base( calculationQueryService, calculationPresetId)
        {
            // These string arrays feed the combo boxes; SelectedColor and SelectedPwmState store
            // the chosen string unchanged in the DTO.
            Colors = new string[] { "Red", "Yellow", "Blue", "Amber", "White", "Green" };
            PwmState = new string[] { "Disable", "Output Voltage", "Duty Cycle" };

            // IsReadOnly is set before SetLoadDefinition because that call passes it into the new
            // ItCurveViewModel.
            IsReadOnly = isReadOnly;


            SetLoadDefinition(loadDefinition);
        }

        /// <summary>
        /// Each time the curve is recalculated, the flag is set to whether any curve values exist.
        /// For an empty curve it becomes false and LoadValue is left alone; for a non-empty curve
        /// the IsCalcLoadActive setter also recomputes LoadValue.
        /// </summary>
        private void ItCurveViewModel_CalculatedEvent(object sender, EventArgs e)
        {
            IsCalcLoadActive = this.itCurveViewModel.ItCurveValues.Any();
        }

        #region Combobox Listen
        public string[] Colors { get; set; }
        public string[] PwmState { get; set; }

        #endregion


        public void SetLoadDefinition(LoadDefinitionDTO loadDefinition)
        {
            // A null or non-LED definition is not used. A preset for the preset id is loaded
            // instead, or an empty DTO is created when there is no id, so the mask always shows
            // LED fields.
            if (loadDefinition == null || loadDefinition.LoadType != LoadType.Led)
            {
                _loadDefinition = calculationPresetId == null ?
                    new LoadDefinitionLedDTO() :
                    this.calculationQueryService.GetLedPresets(calculationPresetId) ?? new LoadDefinitionLedDTO();
            }
            else
            {
                // Only a definition whose LoadType is Led reaches this cast; if the object is not
                // a LoadDefinitionLedDTO, the cast throws InvalidCastException.
                _loadDefinition = (LoadDefinitionLedDTO)loadDefinition;
            }

            // A preset lookup that returns null falls back to a new empty definition, so a curve
            // view model is always built here.
            if (_loadDefinition != null)
            {
                // The curve view model starts from the DTO's stored curve points and cycle count
                // and uses the current read-only state.
                this.itCurveViewModel = new ItCurveViewModel(_loadDefinition.ItCurve, _loadDefinition.ItCurveCycles, IsReadOnly);
            }
            this.itCurveViewModel.CalculatedEvent += ItCurveViewModel_CalculatedEvent;

            // The wrapped DTO may have changed completely, so every bound property is
            // re-announced. ItCurveViewModel is announced separately because OnUpdate does not
            // include it.
            this.OnUpdate();
            this.OnPropertyChanged("ItCurveViewModel");
        }

        /// <summary>
        /// Curve edits live in itCurveViewModel until this call copies a snapshot list and the
        /// cycle count into the DTO. The same DTO instance is returned, so later property edits
        /// still change it.
        /// </summary>
        public LoadDefinitionLedDTO GetLoadDefinition()
        {
            _loadDefinition.ItCurve = itCurveViewModel.ItCurveValues.ToList();
            _loadDefinition.ItCurveCycles = itCurveViewModel.ItCurveCycles;
            return _loadDefinition;
        }

        /// <summary>
        /// The names must match the public property names exactly; a property that is not listed
        /// here will not refresh after SetLoadDefinition swaps the DTO.
        /// </summary>
        private void OnUpdate()
        {
            OnPropertyChanged("IsCalcLoadActive");
            OnPropertyChanged("LoadValue");
            OnPropertyChanged("LoadTolerance");
            OnPropertyChanged("SelectedColor");
            OnPropertyChanged("ForwardVoltage25Grad");
            OnPropertyChanged("LedConfiguration");
            OnPropertyChanged("LoadCurrent");
            OnPropertyChanged("OutputVoltage");
            OnPropertyChanged("NumberLEDs");
            OnPropertyChanged("ForwardVoltageDrift");
            OnPropertyChanged("WireHarness");
            OnPropertyChanged("Freewheeling");
            OnPropertyChanged("SelectedPwmState");
            OnPropertyChanged("PwmValue");
            OnPropertyChanged("PwmFrequency");
            OnPropertyChanged("UsageValue");
            OnPropertyChanged("Protection");
            OnPropertyChanged("Diagnosis");
            OnPropertyChanged("Openload");
            OnPropertyChanged("Overload");
            OnPropertyChanged("ShortCircuit");
        }

        #region Properties

        /// <summary>
        /// Maps to the DTO's UseItCurve flag. Setting it to true replaces LoadValue with the value
        /// computed from the curve, cast to double. Setting it to false keeps the last LoadValue.
        /// </summary>
        public Boolean IsCalcLoadActive
        {
            get { return _loadDefinition.UseItCurve; }
            set
            {
                _loadDefinition.UseItCurve = value;
                if (value)
                {
                    this.LoadValue = (double)ItCurveViewModel.CalculateItCurve();
                }
                OnPropertyChanged("IsCalcLoadActive");
            }
        }

        /// <summary>
        /// Quantity-backed properties expose only the number. The setter builds a new
        /// PhysicalQuantity that keeps the existing unit, so a value of 2.5 stays in whatever unit
        /// the DTO already held.
        /// </summary>
        public Double LoadValue
        {
            get { return _loadDefinition.LoadValue.Value; }
            set
            {
                _loadDefinition.LoadValue = new PhysicalQuantity(value, _loadDefinition.LoadValue.Unit);
                OnPropertyChanged("LoadValue");
            }
        }

        public Double LoadTolerance
        {
            get { return _loadDefinition.LoadTolerance; }
            set
            {
                _loadDefinition.LoadTolerance = value;
                OnPropertyChanged("LoadTolerance");
            }
        }

        public String SelectedColor
        {
            get { return _loadDefinition.Color; }
            set
            {
                _loadDefinition.Color = value;
                OnPropertyChanged("SelectedColor");
            }
        }

        public Double WireHarness
        {
            get { return _loadDefinition.WireHarness.Value; }
            set
            {
                _loadDefinition.WireHarness = new PhysicalQuantity(value, _loadDefinition.WireHarness.Unit);
                OnPropertyChanged("WireHarness");
            }
        }

        public Boolean Freewheeling
        {
            get { return _loadDefinition.Freewheeling; }
            set
            {
                _loadDefinition.Freewheeling = value;
                OnPropertyChanged("Freewheeling");
            }
        }

        /// <summary>
        /// Switching the configuration clears OutputVoltage, ForwardVoltage25Grad,
        /// ForwardVoltageDrift and NumberLEDs to 0, and each one raises its own notification. There
        /// is no equality check, so writing the current value still clears them. OutputVoltage is
        /// cleared before the flag changes, the others after.
        /// </summary>
        public Boolean LedConfiguration
        {
            get { return _loadDefinition.LedConfiguration; }
            set
            {
                this.OutputVoltage = 0;
                _loadDefinition.LedConfiguration = value;
                this.ForwardVoltage25Grad = 0;
                this.ForwardVoltageDrift = 0;
                this.NumberLEDs = 0;
                OnPropertyChanged("LedConfiguration");
            }
        }

        public Double LoadCurrent
        {
            get { return _loadDefinition.LoadCurrent.Value; }
            set
            {
                _loadDefinition.LoadCurrent = new PhysicalQuantity(value, _loadDefinition.LoadCurrent.Unit);
                OnPropertyChanged("LoadCurrent");
            }
        }

        public Double OutputVoltage
        {
            get { return _loadDefinition.OutputVoltage.Value; }
            set
            {
                _loadDefinition.OutputVoltage = new PhysicalQuantity(value, _loadDefinition.OutputVoltage.Unit);
                OnPropertyChanged("OutputVoltage");
            }
        }

        public int NumberLEDs
        {
            get { return _loadDefinition.NumberLEDs; }
            set
            {
                _loadDefinition.NumberLEDs = value;
                OnPropertyChanged("NumberLEDs");
            }
        }

        public Double ForwardVoltageDrift
        {
            get { return _loadDefinition.ForwardVoltageDrift.Value; }
            set
            {
                _loadDefinition.ForwardVoltageDrift = new PhysicalQuantity(value, _loadDefinition.ForwardVoltageDrift.Unit);
                OnPropertyChanged("ForwardVoltageDrift");
            }
        }

        /// <summary>
        /// The binding name differs from the DTO field ForwardVoltage25Celsius, and the
        /// notification uses the binding name.
        /// </summary>
        public Double ForwardVoltage25Grad
        {
            get { return _loadDefinition.ForwardVoltage25Celsius.Value; }
            set
            {
                _loadDefinition.ForwardVoltage25Celsius = new PhysicalQuantity(value, _loadDefinition.ForwardVoltage25Celsius.Unit);
                OnPropertyChanged("ForwardVoltage25Grad");
            }
        }

        /// <summary>
        /// The string is stored without checking it against the PwmState array.
        /// </summary>
        public String SelectedPwmState
        {
            get { return _loadDefinition.PwmState; }
            set
            {
                _loadDefinition.PwmState = value;
                OnPropertyChanged("SelectedPwmState");
            }
        }

        public Double UsageValue
        {
            get { return _loadDefinition.Usage; }
            set
            {
                _loadDefinition.Usage = value;
                OnPropertyChanged("UsageValue");
            }
        }

        public Double PwmValue
        {
            get { return _loadDefinition.Pwm.Value; }
            set
            {
                _loadDefinition.Pwm = new PhysicalQuantity(value, _loadDefinition.Pwm.Unit);
                OnPropertyChanged("PwmValue");
            }
        }

        public Double PwmFrequency
        {
            get { return _loadDefinition.PwmFrequency.Value; }
            set
            {
                _loadDefinition.PwmFrequency = new PhysicalQuantity(value, _loadDefinition.PwmFrequency.Unit);
                OnPropertyChanged("PwmFrequency");
            }
        }

        /// <summary>
        /// Enum-valued settings are copied directly to and from the DTO.
        /// </summary>
        public ProtectionEnum Protection
        {
            get { return _loadDefinition.Protection; }
            set
            {
                _loadDefinition.Protection = value;
                OnPropertyChanged("Protection");
            }
        }

        public DiagnosisEnum Diagnosis
        {
            get { return _loadDefinition.Diagnosis; }
            set
            {
                _loadDefinition.Diagnosis = value;
                OnPropertyChanged("Diagnosis");
            }
        }

        /// <summary>
        /// Openload, Overload and ShortCircuit follow the same pattern of keeping the unit and
        /// replacing only the number.
        /// </summary>
        public Double Openload
        {
            get { return _loadDefinition.Openload.Value; }
            set
            {
                _loadDefinition.Openload = new PhysicalQuantity(value, _loadDefinition.Openload.Unit);
                OnPropertyChanged("Openload");
            }
        }

        public Double Overload
        {
            get { return _loadDefinition.Overload.Value; }
            set
            {
                _loadDefinition.Overload = new PhysicalQuantity(value, _loadDefinition.Overload.Unit);
                OnPropertyChanged("Overload");
            }
        }

        public Double ShortCircuit
        {
            get { return _loadDefinition.ShortCircuit.Value; }
            set
            {
                _loadDefinition.ShortCircuit = new PhysicalQuantity(value, _loadDefinition.ShortCircuit.Unit);
                OnPropertyChanged("ShortCircuit");
            }
        }

        #endregion
    }
}
