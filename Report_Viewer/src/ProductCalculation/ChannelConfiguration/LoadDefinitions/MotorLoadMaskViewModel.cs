/*
 * Wraps a single motor load definition for a WPF mask, and nearly every property reads from and
 * writes to that object directly. The constructor fills the combo box choices, sets the read-only
 * flag and then calls SetLoadDefinition. SetLoadDefinition picks the definition, builds a fresh
 * curve view model around its curve data, subscribes to its recalculation event and re-raises the
 * bound property notices. When the curve recalculates, IsCalcLoadActive is switched, and switching
 * it on writes the curve result into LoadValue with the unit "A". Curve edits reach the definition
 * only when GetLoadDefinition copies them back.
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
    /// <summary>
    /// View model behind the motor load mask; like the LED mask it writes through to the wrapped
    /// motor load definition.
    /// </summary>
    public class MotorLoadMaskViewModel : LoadMaskViewModel
    {
        #region Attribute

        /// <summary>
        /// The one definition every property reads and writes. SetLoadDefinition replaces it, and
        /// GetLoadDefinition returns this same instance rather than a copy.
        /// </summary>
        private LoadDefinitionMotorDTO _loadDefinition;

        #endregion


        /// <summary>
        /// The preset id and query service go to the base class, because SetLoadDefinition needs
        /// them to fetch a motor preset when no usable definition is passed.
        /// </summary>
        public MotorLoadMaskViewModel(
            ICalculationQueryService calculationQueryService,
            LoadDefinitionDTO loadDefinition, string calculationPresetId, Boolean isReadOnly) 
            : base(calculationQueryService, calculationPresetId)
        {
            // Choices for the load value unit; a curve-derived value always sets the unit to "A".
            LoadUnit = new string[] { "W", "A", "Ohm" };
            // SelectedPwmState stores the chosen string itself, not an index, so the stored value
            // must match one of these entries to appear selected.
            PwmState = new string[] { "Disable", "Output Voltage", "Duty Cycle" };

            // A plain auto-property with no change notice, so this initial value is what a binding
            // reads when it first attaches.
            IsOptionsExpanded = true;

            IsReadOnly = isReadOnly;

            // IsReadOnly is assigned first because the curve view model built here takes it as a
            // constructor argument.
            SetLoadDefinition(loadDefinition);

        }

        public Boolean IsOptionsExpanded { get; set; }

        #region Combobox Listen

        public string[] LoadUnit { get; set; }
        public string[] PwmState { get; set; }

        #endregion

        /// <summary>
        /// Uses the given definition only when it is a Motor load; otherwise it falls back to the
        /// motor preset for calculationPresetId, or a new empty definition when the id is null.
        /// </summary>
        public void SetLoadDefinition(LoadDefinitionDTO loadDefinition)
        {
            // Any load that is not a Motor load is dropped, not converted. For example, an LED
            // definition passed here is replaced by the motor preset or by an empty motor
            // definition.
            if (loadDefinition == null || loadDefinition.LoadType != LoadType.Motor)
            {
                // The ?? covers only the preset lookup, so a null preset id skips the query
                // service entirely and a missing preset still yields a usable definition.
                _loadDefinition = calculationPresetId == null ? 
                    new LoadDefinitionMotorDTO() : 
                    (this.calculationQueryService.GetMotorPresets(calculationPresetId) ?? new LoadDefinitionMotorDTO());
            }
            else
            {
                // The cast relies on the LoadType check above. The caller's object is kept, not
                // copied, so edits made through this mask change it directly.
                _loadDefinition = (LoadDefinitionMotorDTO)loadDefinition;
            }

            // A missing preset falls back to an empty definition, so the curve view model is set
            // before the subscription below.
            if (_loadDefinition != null)
            {
                // A new curve view model is built on every call. Curve edits still held by the
                // previous one are lost unless GetLoadDefinition was called before the swap.
                this.itCurveViewModel = new ItCurveViewModel(_loadDefinition.ItCurve, _loadDefinition.ItCurveCycles, IsReadOnly);
            }
            // Subscribed again on every call; handlers on an earlier curve view model are not
            // removed.
            this.itCurveViewModel.CalculatedEvent += ItCurveViewModel_CalculatedEvent;

            // OnUpdate runs after the new definition and curve view model are in place, so every
            // getter it triggers reads the replacement object.
            this.OnUpdate();
            this.OnPropertyChanged("ItCurveViewModel");
        }
        /// <summary>
        /// An empty curve switches the computed load off, and a curve with points switches it on.
        /// </summary>
        private void ItCurveViewModel_CalculatedEvent(object sender, EventArgs e)
        {
            // For example, clearing all curve points makes Any() false, which turns UseItCurve off
            // while LoadValue and its unit keep their last values.
            IsCalcLoadActive = this.itCurveViewModel.ItCurveValues.Any();
        }

        /// <summary>
        /// Writes the current curve points and cycles into the definition, since the curve view
        /// model holds them until this is called.
        /// </summary>
        public LoadDefinitionMotorDTO GetLoadDefinition()
        {
            // ToList copies the points into a new list, so later edits in the curve view model do
            // not change the returned definition until this method is called again.
            _loadDefinition.ItCurve = this.itCurveViewModel.ItCurveValues.ToList();
            _loadDefinition.ItCurveCycles = this.itCurveViewModel.ItCurveCycles;
            return _loadDefinition;
        }


        /// <summary>
        /// Refreshes every bound property after the definition object has been swapped.
        /// </summary>
        private void OnUpdate()
        {
            OnPropertyChanged("LoadValue");
            OnPropertyChanged("SelectedLoadUnit");
            OnPropertyChanged("LoadTolerance");
            OnPropertyChanged("SelectedPwmState");
            OnPropertyChanged("PwmValue");
            OnPropertyChanged("PwmFrequency");
            OnPropertyChanged("UsageValue");
            OnPropertyChanged("ReverseBlocked");
            OnPropertyChanged("WireHarness");
            OnPropertyChanged("Freewheeling");
            OnPropertyChanged("DefinedAt");
            OnPropertyChanged("InrushFactor");
            OnPropertyChanged("InrushDuration");
            OnPropertyChanged("NominalDuration");
            OnPropertyChanged("HoldDuration");
            OnPropertyChanged("Loops");
            OnPropertyChanged("BlockFactor");
            OnPropertyChanged("BlockDuration");
            OnPropertyChanged("PauseDuration");
            OnPropertyChanged("InductanceTolerance");
            OnPropertyChanged("Inductance");
            // Raised with the other notices because the getter reads UseItCurve from whichever
            // definition is now wrapped.
            OnPropertyChanged("IsCalcLoadActive");
            OnPropertyChanged("Protection");
            OnPropertyChanged("Diagnosis");
            OnPropertyChanged("Openload");
            OnPropertyChanged("Overload");
            OnPropertyChanged("ShortCircuit");
        }

        #region Properties

        public Boolean IsCalcLoadActive
        {
            get { return _loadDefinition.UseItCurve; }
            // When switched on, the curve result replaces LoadValue and the unit is forced to "A",
            // so the value stays a current; switching it off changes neither.
            set
            {
                _loadDefinition.UseItCurve = value;
                if (value)
                {
                    // LoadValue is written first with the old unit, and the next line swaps only
                    // the unit. For example, a curve result of 3.5 with unit "W" becomes 3.5 "W"
                    // and then 3.5 "A", and each step raises its own notice.
                    this.LoadValue = (double)ItCurveViewModel.CalculateItCurve();
                    this.SelectedLoadUnit = "A";
                }
                
                OnPropertyChanged("IsCalcLoadActive");
            }
        }

        /// <summary>
        /// Changing the unit keeps the number as it is without converting it, so 2 with "A" becomes
        /// 2 with "W".
        /// </summary>
        public String SelectedLoadUnit
        {
            // The unit string is what the unit combo box selects, so it must match an entry in
            // LoadUnit ("W", "A" or "Ohm") to show as chosen.
            get { return _loadDefinition.LoadValue.Unit; }
            set
            {
                // A new quantity is built because only the unit changes while the stored number is
                // carried over untouched.
                _loadDefinition.LoadValue = 
                    new PhysicalQuantity( _loadDefinition.LoadValue.Value, value);

                OnPropertyChanged("SelectedLoadUnit");
            }
        }

        #region ComboBox Listen

        public String SelectedPwmState
        {
            get { return _loadDefinition.PwmState; }
            set
            {
                _loadDefinition.PwmState = value;
                OnPropertyChanged("SelectedPwmState");
            }
        }

        #endregion

        /// <summary>
        /// Keeps the current unit and replaces only the number.
        /// </summary>
        public Double LoadValue
        {
            get { return _loadDefinition.LoadValue.Value; }
            set {
                // For example, a stored 12 "W" set to 5 becomes 5 "W". The unit only changes
                // through SelectedLoadUnit or through a curve calculation.
                _loadDefinition.LoadValue = 
                    new PhysicalQuantity(value, _loadDefinition.LoadValue.Unit);
                OnPropertyChanged("LoadValue"); 
            }
        }

        

        public Boolean ReverseBlocked
        {
            get { return _loadDefinition.ReverseBlocked; }
            set
            {
                _loadDefinition.ReverseBlocked = value;
                OnPropertyChanged("ReverseBlocked");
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
                _loadDefinition.Pwm = 
                    new PhysicalQuantity(value, _loadDefinition.Pwm.Unit);
                OnPropertyChanged("PwmValue");
            }
        }

        public Double PwmFrequency
        {
            get { return _loadDefinition.PwmFrequency.Value; }
            set
            {
                _loadDefinition.PwmFrequency =
                    new PhysicalQuantity (value, _loadDefinition.PwmFrequency.Unit);
                OnPropertyChanged("PwmFrequency");
            }
        }

        public Double WireHarness
        {
            get { return _loadDefinition.WireHarness.Value; }
            set
            {
                _loadDefinition.WireHarness = 
                    new PhysicalQuantity (value, _loadDefinition.WireHarness.Unit);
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
        /// Same pattern as LoadValue: the number is replaced and DefinedAtValue keeps its stored
        /// unit.
        /// </summary>
        public Double DefinedAt
        {
            get { return _loadDefinition.DefinedAtValue.Value; }
            set
            {
                _loadDefinition.DefinedAtValue =
                    new PhysicalQuantity(value, _loadDefinition.DefinedAtValue.Unit);
                
                OnPropertyChanged("DefinedAt");
            }
        }

        /// <summary>
        /// A plain number on the definition, not a quantity, so no unit is kept or changed.
        /// </summary>
        public Double LoadTolerance
        {
            get { return _loadDefinition.LoadTolerance; }
            set
            {
                _loadDefinition.LoadTolerance = value;
                OnPropertyChanged("LoadTolerance");
            }
        }

        /// <summary>
        /// Inrush Factor
        /// </summary>
        public Double InrushFactor
        {
            // This setter and the duration, loop and block setters below store the value without
            // raising a change notice. A bound view picks up their values again when OnUpdate runs
            // after the definition is replaced.
            get { return _loadDefinition.InrushFactor; }
            set
            {
                _loadDefinition.InrushFactor = value;
            }
        }

        /// <summary>
        /// Inrush Duration
        /// </summary>
        public Double InrushDuration
        {
            // The number is replaced and the unit of InrushDuration is kept, as with the other
            // quantity fields.
            get { return _loadDefinition.InrushDuration.Value; }
            set
            {
                _loadDefinition.InrushDuration =
                    new PhysicalQuantity(value, _loadDefinition.InrushDuration.Unit);
            }
        }

        public Double NominalDuration
        {
            get { return _loadDefinition.NominalDuration.Value; }
            set
            {
                _loadDefinition.NominalDuration =
                    new PhysicalQuantity(value, _loadDefinition.NominalDuration.Unit);
            }
        }

        public Double HoldDuration
        {
            get { return _loadDefinition.HoldDuration.Value; }
            set
            {
                _loadDefinition.HoldDuration =
                    new PhysicalQuantity(value, _loadDefinition.HoldDuration.Unit);
            }
        }

        /// <summary>
        /// Loops is stored as a double on the definition, so fractional input is accepted as is.
        /// </summary>
        public Double Loops
        {
            get { return _loadDefinition.Loops; }
            set
            {
                _loadDefinition.Loops = value;
            }
        }

        public Double BlockFactor
        {
            get { return _loadDefinition.BlockFactor; }
            set
            {
                _loadDefinition.BlockFactor = value;
            }
        }

        public Double BlockDuration
        {
            get { return _loadDefinition.BlockDuration.Value; }
            set
            {
                _loadDefinition.BlockDuration =
                    new PhysicalQuantity(value, _loadDefinition.BlockDuration.Unit);
            }
        }

        public Double PauseDuration
        {
            get { return _loadDefinition.PauseDuration.Value; }
            set
            {
                _loadDefinition.PauseDuration =
                    new PhysicalQuantity(value, _loadDefinition.PauseDuration.Unit);
            }
        }

        /// <summary>
        /// Unlike Inductance below, this is a bare number with no unit attached.
        /// </summary>
        public Double InductanceTolerance
        {
            get { return _loadDefinition.InductanceTolerance; }
            set
            {
                _loadDefinition.InductanceTolerance = value;
                OnPropertyChanged("InductanceTolerance");
            }
        }

        public Double Inductance
        {
            get { return _loadDefinition.Inductance.Value; }
            set
            {
                // Keeps the stored inductance unit; only the numeric part comes from the view.
                _loadDefinition.Inductance =
                    new PhysicalQuantity(value, _loadDefinition.Inductance.Unit);
                OnPropertyChanged("Inductance");
            }
        }

        //Dignosis

        public ProtectionEnum Protection
        {
            // The enum values pass straight through to the definition with no check on their
            // range.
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

        public Double Openload
        {
            get { return _loadDefinition.Openload.Value; }
            set
            {
                // Openload, Overload and ShortCircuit all replace only the number, keep their
                // stored unit and raise their own change notice.
                _loadDefinition.Openload = 
                    new PhysicalQuantity(value, _loadDefinition.Openload.Unit);
                OnPropertyChanged("Openload");
            }
        }

        public Double Overload
        {
            get { return _loadDefinition.Overload.Value; }
            set
            {
                _loadDefinition.Overload = 
                    new PhysicalQuantity(value, _loadDefinition.Overload.Unit);
                OnPropertyChanged("Overload");
            }
        }

        public Double ShortCircuit
        {
            get { return _loadDefinition.ShortCircuit.Value; }
            set
            {
                _loadDefinition.ShortCircuit = 
                    new PhysicalQuantity(value, _loadDefinition.ShortCircuit.Unit);
                OnPropertyChanged("ShortCircuit");
            }
        }

        #endregion
    }
}
