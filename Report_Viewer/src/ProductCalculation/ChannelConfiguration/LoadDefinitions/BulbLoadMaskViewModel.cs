/*
 * Edits a bulb load definition through bindable properties that read and write straight into one
 * LoadDefinitionBulbDTO. The constructor fills the unit and PWM option lists and sets the
 * read-only flag, then calls SetLoadDefinition. That call chooses the DTO, builds the inherited
 * I-t curve view model from it and raises change notifications for every bound property. Until it
 * has run, _loadDefinition is null and every property would throw. Curve calculations feed back
 * through ItCurveViewModel_CalculatedEvent into IsCalcLoadActive, which can overwrite the load
 * value. GetLoadDefinition writes the curve back into the DTO and hands out that same instance.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System;
using System.Linq;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    public class BulbLoadMaskViewModel : LoadMaskViewModel
    {
        #region Constructors

        public BulbLoadMaskViewModel(ICalculationQueryService calculationQueryService, LoadDefinitionDTO loadDefinition, string calculationPresetId, bool isReadOnly) : base(calculationQueryService, calculationPresetId) 
        {
            // Choices offered to the view; they are set once here, and SelectedLoadUnit and
            // SelectedPwmState accept any string, not only these entries.
            LoadUnit = new string[] { "W", "A", "Ohm" };
            PwmState = new string[] { "Disable", "Output Voltage", "Duty Cycle" };
            // IsReadOnly must be set before SetLoadDefinition, because that call passes it into
            // the new ItCurveViewModel.
            IsReadOnly = isReadOnly;
            SetLoadDefinition(loadDefinition);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The DTO that every binding property reads and writes. When a bulb definition is passed
        /// in, it is the caller's own object, so edits change that object directly.
        /// </summary>
        private LoadDefinitionBulbDTO _loadDefinition;

        public string[] LoadUnit { get; set; }

        public string[] PwmState { get; set; }

        #endregion

        #region Methods

        public void SetLoadDefinition(LoadDefinitionDTO loadDefinition)
        {
            // A null input, or one of another load type, is replaced. With no preset id it becomes
            // a fresh empty DTO; otherwise it becomes the bulb preset for that id, or an empty DTO
            // when the service returns null. For example, passing a communication definition with
            // a preset id yields the bulb preset, and the passed values are ignored.
            if (loadDefinition == null || loadDefinition.LoadType != LoadType.Bulb)
            {
                _loadDefinition = (calculationPresetId == null) ? new LoadDefinitionBulbDTO() : (calculationQueryService.GetBulbPresets(calculationPresetId) ?? new LoadDefinitionBulbDTO());
            }
            else
            {
                // The cast throws InvalidCastException if an object reports LoadType.Bulb but is
                // not a LoadDefinitionBulbDTO.
                _loadDefinition = (LoadDefinitionBulbDTO)loadDefinition;
            }

            if (_loadDefinition != null)
            {
                // Each call replaces the curve view model, seeded from the DTO's stored curve
                // points and cycle count.
                itCurveViewModel = new ItCurveViewModel(_loadDefinition.ItCurve, _loadDefinition.ItCurveCycles, IsReadOnly);
            }

            // The handler is attached to each newly built curve view model; a preset service that
            // returns null gives an empty definition, so a curve view model is always built.
            itCurveViewModel.CalculatedEvent += ItCurveViewModel_CalculatedEvent;

            // Notifications come after both the DTO and the curve view model are replaced, so
            // bindings reread their values from the new definition.
            OnUpdate();
            OnPropertyChanged("ItCurveViewModel");
        }


        /// <summary>
        /// Runs after the curve view model finishes a calculation. A non-empty curve switches
        /// IsCalcLoadActive on, which recomputes LoadValue in amps; an empty curve switches it off
        /// and leaves LoadValue as it is.
        /// </summary>
        private void ItCurveViewModel_CalculatedEvent(object sender, EventArgs e)
        {
            IsCalcLoadActive = itCurveViewModel.ItCurveValues.Any();
        }

        /// <summary>
        /// Copies the curve points (as a new list) and the cycle count from the curve view model
        /// into the DTO. It then returns the DTO itself rather than a copy, so later edits in this
        /// view model still change the returned object.
        /// </summary>
        public LoadDefinitionBulbDTO GetLoadDefinition()
        {
            _loadDefinition.ItCurve = itCurveViewModel.ItCurveValues.ToList();
            _loadDefinition.ItCurveCycles = itCurveViewModel.ItCurveCycles;
            return _loadDefinition;
        }

        /// <summary>
        /// Raises change notifications for every bound property so the view rereads them all after
        /// a new DTO is assigned.
        /// </summary>
        private void OnUpdate()
        {
            OnPropertyChanged("InrushFactor");
            OnPropertyChanged("InrushDuration");
            OnPropertyChanged("InrushTau");
            OnPropertyChanged("Exponent");
            OnPropertyChanged("LoadValue");
            OnPropertyChanged("SelectedLoadUnit");
            OnPropertyChanged("LoadTolerance");
            OnPropertyChanged("SelectedPwmState");
            OnPropertyChanged("PwmValue");
            OnPropertyChanged("PwmFrequency");
            OnPropertyChanged("UsageValue");
            OnPropertyChanged("DefinedAt");
            OnPropertyChanged("ReverseBlocked");
            OnPropertyChanged("WireHarness");
            OnPropertyChanged("Freewheeling");
            OnPropertyChanged("IsCalcLoadActive");
            OnPropertyChanged("Protection");
            OnPropertyChanged("Diagnosis");
            OnPropertyChanged("Openload");
            OnPropertyChanged("Overload");
            OnPropertyChanged("ShortCircuit");

        }

        #endregion


        #region Binding Properties

        /// <summary>
        /// Mirrors UseItCurve. Setting it true overwrites LoadValue with the curve result and
        /// switches the unit to "A". Setting it false only clears the flag and keeps the last value
        /// and unit.
        /// </summary>
        public bool IsCalcLoadActive
        {
            get { return _loadDefinition.UseItCurve; }
            set
            {
                _loadDefinition.UseItCurve = value;
                if (value)
                {
                    LoadValue = ItCurveViewModel.CalculateItCurve();
                    SelectedLoadUnit = "A";
                }
                OnPropertyChanged("IsCalcLoadActive");
            }
        }

        public string SelectedLoadUnit
        {
            get { return _loadDefinition.LoadValue.Unit; }
            set
            {
                // PhysicalQuantity is rebuilt with the old number and the new unit, with no
                // conversion: 12 with unit W becomes 12 with unit A.
                _loadDefinition.LoadValue = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(_loadDefinition.LoadValue.Value, value);
                OnPropertyChanged("SelectedLoadUnit");
            }
        }

        public string SelectedPwmState
        {
            get { return _loadDefinition.PwmState; }
            set
            {
                _loadDefinition.PwmState = value;
                OnPropertyChanged("SelectedPwmState");
            }
        }

        public double LoadValue
        {
            get { return _loadDefinition.LoadValue.Value; }
            set
            {
                // Keeps the current unit and replaces only the number; every
                // PhysicalQuantity-backed property below follows the same pattern.
                _loadDefinition.LoadValue = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(value, _loadDefinition.LoadValue.Unit);
                OnPropertyChanged("LoadValue");
            }
        }

        public bool ReverseBlocked
        {
            get { return _loadDefinition.ReverseBlocked; }
            set
            {
                _loadDefinition.ReverseBlocked = value;
                OnPropertyChanged("ReverseBlocked");
            }
        }

        public double UsageValue
        {
            get { return _loadDefinition.Usage; }
            set
            {
                _loadDefinition.Usage = value;
                OnPropertyChanged("UsageValue");
            }
        }

        public double PwmValue
        {
            get { return _loadDefinition.Pwm.Value; }
            set
            {
                _loadDefinition.Pwm = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(value, _loadDefinition.Pwm.Unit);
                OnPropertyChanged("PwmValue");
            }
        }

        public double PwmFrequency
        {
            get { return _loadDefinition.PwmFrequency.Value; }
            set
            {
                _loadDefinition.PwmFrequency = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(value, _loadDefinition.PwmFrequency.Unit);
                OnPropertyChanged("PwmFrequency");
            }
        }

        public double DefinedAt
        {
            get { return _loadDefinition.DefinedAtValue.Value; }
            set
            {
                _loadDefinition.DefinedAtValue = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(value, _loadDefinition.DefinedAtValue.Unit);
                OnPropertyChanged("DefinedAt");
            }
        }

        public double LoadTolerance
        {
            get { return _loadDefinition.LoadTolerance; }
            set
            {
                _loadDefinition.LoadTolerance = value;
                OnPropertyChanged("LoadTolerance");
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

        /// <summary>
        /// Unlike the other properties, the inrush and exponent setters raise no PropertyChanged.
        /// Other bindings to them refresh only when OnUpdate runs.
        /// </summary>
        public double InrushFactor
        {
            get { return _loadDefinition.InrushFactor; }
            set { _loadDefinition.InrushFactor = value; }
        }

        public double InrushDuration
        {
            get { return _loadDefinition.InrushDuration.Value; }
            set { _loadDefinition.InrushDuration = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(value, _loadDefinition.InrushDuration.Unit); }
        }

        public double InrushTau
        {
            get { return _loadDefinition.InrushTau.Value; }
            set { _loadDefinition.InrushTau = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(value, _loadDefinition.InrushTau.Unit); }
        }

        public double Exponent
        {
            get { return _loadDefinition.Exponent.Value; }
            set { _loadDefinition.Exponent = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(value, _loadDefinition.Exponent.Unit); }
        }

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

        public double Openload
        {
            get { return _loadDefinition.Openload.Value; }
            set
            {
                _loadDefinition.Openload = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(value, _loadDefinition.Openload.Unit);
                OnPropertyChanged("Openload");
            }
        }

        public double Overload
        {
            get { return _loadDefinition.Overload.Value; }
            set
            {
                _loadDefinition.Overload = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(value, _loadDefinition.Overload.Unit);
                OnPropertyChanged("Overload");
            }
        }

        public double ShortCircuit
        {
            get { return _loadDefinition.ShortCircuit.Value; }
            set
            {
                _loadDefinition.ShortCircuit = new DALRITRO.BRIRARA.EasyAPE.Common.Structs.PhysicalQuantity(value, _loadDefinition.ShortCircuit.Unit);
                OnPropertyChanged("ShortCircuit");
            }
        }

        #endregion
    }
}
