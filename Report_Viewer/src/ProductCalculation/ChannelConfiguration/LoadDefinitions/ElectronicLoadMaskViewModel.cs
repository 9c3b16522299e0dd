/*
 * Wraps one electronic load definition for an editing mask and connects it to a current-over-time
 * curve editor. SetLoadDefinition picks the definition: the one passed in if its LoadType is
 * Electronic, otherwise the preset stored for the calculation preset id, otherwise an empty one.
 * It then builds an ItCurveViewModel from that definition's curve, subscribes to its
 * CalculatedEvent and raises change notifications. Each bound property reads or writes one field
 * of the held definition and raises its own notification. GetLoadDefinition copies the edited
 * curve back into the definition, so callers must use it to get the edited curve.
 */
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    public class ElectronicLoadMaskViewModel : LoadMaskViewModel
    {
        /// <summary>
        /// Backing definition that every property reads and writes. SetLoadDefinition always
        /// assigns a non-null instance, and the constructor calls SetLoadDefinition.
        /// </summary>
        private LoadDefinitionElectronicDTO _loadDefinition;

        /// <summary>
        /// IsReadOnly is set before SetLoadDefinition runs, because the curve view model built
        /// there takes its read-only flag from this property.
        /// </summary>
        public ElectronicLoadMaskViewModel(
                ICalculationQueryService calculationQueryService,
                LoadDefinitionDTO loadDefinition,
                string calculationPresetId,
                bool isReadOnly
            )
            : base(calculationQueryService, calculationPresetId)
        {
            // Choices offered for SelectedLoadUnit. The setter accepts any string, and
            // IsCalcLoadActive writes "A", which is one of these.
            this.LoadUnit = new string[] { "W", "A", "Ohm" };
            this.PwmState = new string[] { "Disable", "Output Voltage", "Duty Cycle" };
            IsReadOnly = isReadOnly;

            SetLoadDefinition(loadDefinition);
        }

        public string[] LoadUnit { get; set; }

        public string[] PwmState { get; set; }

        public void SetLoadDefinition(LoadDefinitionDTO loadDefinition)
        {
            // The cast further down is only reached for Electronic definitions. A null definition
            // or another load type falls through to the preset branch.
            if (loadDefinition == null || loadDefinition.LoadType != LoadType.Electronic)
            {
                // The preset query runs only when a preset id exists. If it returns null, or there
                // is no id, an empty definition is used instead.
                this._loadDefinition = this.calculationPresetId != null ? (this.calculationQueryService.GetElectronicPresets(this.calculationPresetId) ?? new LoadDefinitionElectronicDTO()) : new LoadDefinitionElectronicDTO();
            }
            else
            {
                // The cast assumes that an Electronic LoadType is carried by a
                // LoadDefinitionElectronicDTO; any other runtime type throws InvalidCastException
                // here.
                this._loadDefinition = (LoadDefinitionElectronicDTO)loadDefinition;
            }

            // A preset query that gives back null falls back to an empty definition, so a curve
            // view model is made before the subscription below.
            if (this._loadDefinition != null)
            {
                // Gives the curve editor the definition's points and cycle count. The
                // ItCurveViewModel constructor sorts ItCurve, so ItCurve must not be null.
                this.itCurveViewModel = new ItCurveViewModel(_loadDefinition.ItCurve, _loadDefinition.ItCurveCycles, IsReadOnly);
            }

            // Whenever the curve is redrawn, the handler below turns curve-based calculation on or
            // off.
            this.itCurveViewModel.CalculatedEvent += ItCurveViewModel_CalculatedEvent;
            OnUpdate();

            // Raised separately so that views rebind to the newly created curve view model.
            OnPropertyChanged("ItCurveViewModel");
        }

        private void ItCurveViewModel_CalculatedEvent(object sender, System.EventArgs e)
        {
            // A non-empty curve switches curve calculation on, which recomputes LoadValue from the
            // curve. An empty curve switches it off and leaves LoadValue as it is.
            IsCalcLoadActive = this.itCurveViewModel.ItCurveValues.Any();
        }

        public LoadDefinitionElectronicDTO GetLoadDefinition()
        {
            // ToList copies the points into a new list, so the definition does not hold the
            // observable collection the grid is bound to.
            this._loadDefinition.ItCurve = this.itCurveViewModel.ItCurveValues.ToList();
            this._loadDefinition.ItCurveCycles = this.itCurveViewModel.ItCurveCycles;
            return this._loadDefinition;
        }

        private void OnUpdate()
        {
            // Refreshes bindings after the definition has been replaced. Protection, Diagnosis,
            // Openload, Overload and ShortCircuit are not raised here.
            OnPropertyChanged("LoadValue");
            OnPropertyChanged("SelectedLoadUnit");
            OnPropertyChanged("LoadTolerance");
            OnPropertyChanged("SelectedPwmState");
            OnPropertyChanged("PwmValue");
            OnPropertyChanged("PwmFrequency");
            OnPropertyChanged("UsageValue");
            OnPropertyChanged("DefinedAt");
            OnPropertyChanged("ConstantPower");
            OnPropertyChanged("EquivalentCapacitance");
            OnPropertyChanged("ReverseBlocked");
            OnPropertyChanged("WireHarness");
            OnPropertyChanged("Freewheeling");
            OnPropertyChanged("IsCalcLoadActive");
            OnPropertyChanged("Esr");
        }

        public bool IsCalcLoadActive
        {
            get
            {
                return this._loadDefinition.UseItCurve;
            }
            set
            {
                this._loadDefinition.UseItCurve = value;
                // The value is written first and then the unit. For example, with an RMS of 1.155
                // A and unit "W", LoadValue becomes 1.155 W for a moment and then 1.155 A. Setting
                // false leaves the load value untouched.
                if (value)
                {
                    LoadValue = (double)this.ItCurveViewModel.CalculateItCurve();
                    SelectedLoadUnit = "A";
                }

                OnPropertyChanged("IsCalcLoadActive");
            }
        }

        public string SelectedLoadUnit
        {
            get
            {
                return this._loadDefinition.LoadValue.Unit;
            }
            set
            {
                // Changing the unit keeps the number and does not convert it. For example, 2 W
                // becomes 2 A.
                this._loadDefinition.LoadValue = new PhysicalQuantity(this._loadDefinition.LoadValue.Value, value);
                OnPropertyChanged("SelectedLoadUnit");
            }
        }

        public string SelectedPwmState
        {
            get
            {
                return this._loadDefinition.PwmState;
            }
            set
            {
                this._loadDefinition.PwmState = value;
                OnPropertyChanged("SelectedPwmState");
            }
        }

        public double LoadValue
        {
            get
            {
                return this._loadDefinition.LoadValue.Value;
            }
            set
            {
                // Changing the number keeps the current unit. The same pattern is used by every
                // PhysicalQuantity property below.
                this._loadDefinition.LoadValue = new PhysicalQuantity(value, this._loadDefinition.LoadValue.Unit);
                OnPropertyChanged("LoadValue");
            }
        }

        public bool ReverseBlocked
        {
            get
            {
                return this._loadDefinition.ReverseBlocked;
            }
            set
            {
                this._loadDefinition.ReverseBlocked = value;
                OnPropertyChanged("ReverseBlocked");
            }
        }

        public double UsageValue
        {
            get
            {
                return this._loadDefinition.Usage;
            }
            set
            {
                this._loadDefinition.Usage = value;
                OnPropertyChanged("UsageValue");
            }
        }

        public double PwmValue
        {
            get
            {
                return this._loadDefinition.Pwm.Value;
            }
            set
            {
                this._loadDefinition.Pwm = new PhysicalQuantity(value, this._loadDefinition.Pwm.Unit);
                OnPropertyChanged("PwmValue");
            }
        }

        public double PwmFrequency
        {
            get
            {
                return this._loadDefinition.PwmFrequency.Value;
            }
            set
            {
                this._loadDefinition.PwmFrequency = new PhysicalQuantity(value, this._loadDefinition.PwmFrequency.Unit);
                OnPropertyChanged("PwmFrequency");
            }
        }

        public double WireHarness
        {
            get
            {
                return this._loadDefinition.WireHarness.Value;
            }
            set
            {
                this._loadDefinition.WireHarness = new PhysicalQuantity(value, this._loadDefinition.WireHarness.Unit); 
                OnPropertyChanged("WireHarness");
            }
        }

        public bool Freewheeling
        {
            get
            {
                return this._loadDefinition.Freewheeling;
            }
            set
            {
                this._loadDefinition.Freewheeling = value;
                OnPropertyChanged("Freewheeling");
            }
        }

        public double EquivalentCapacitance
        {
            get
            {
                return this._loadDefinition.EquivalentCapacitance.Value;
            }
            set
            {
                this._loadDefinition.EquivalentCapacitance = new PhysicalQuantity(value, this._loadDefinition.EquivalentCapacitance.Unit);
                OnPropertyChanged("EquivalentCapacitance");
            }
        }

        public double Esr
        {
            get
            {
                return this._loadDefinition.Esr.Value;
            }
            set
            {
                this._loadDefinition.Esr = new PhysicalQuantity(value, this._loadDefinition.Esr.Unit);
                OnPropertyChanged("Esr");
            }
        }

        public double DefinedAt
        {
            get
            {
                return this._loadDefinition.DefinedAtValue.Value;
            }
            set
            {
                this._loadDefinition.DefinedAtValue = new PhysicalQuantity(value, this._loadDefinition.DefinedAtValue.Unit);
                OnPropertyChanged("DefinedAt");
            }
        }

        public double LoadTolerance
        {
            get
            {
                return this._loadDefinition.LoadTolerance;
            }
            set
            {
                this._loadDefinition.LoadTolerance = value;
                OnPropertyChanged("LoadTolerance");
            }
        }

        public ProtectionEnum Protection
        {
            get
            {
                return this._loadDefinition.Protection;
            }
            set
            {
                this._loadDefinition.Protection = value;
                OnPropertyChanged("Protection");
            }
        }

        public DiagnosisEnum Diagnosis
        {
            get
            {
                return this._loadDefinition.Diagnosis;
            }
            set
            {
                this._loadDefinition.Diagnosis = value;
                OnPropertyChanged("Diagnosis");
            }
        }

        public double Openload
        {
            get
            {
                return this._loadDefinition.Openload.Value;
            }
            set
            {
                this._loadDefinition.Openload = new PhysicalQuantity(value, this._loadDefinition.Openload.Unit);
                OnPropertyChanged("Openload");
            }
        }

        public double Overload
        {
            get
            {
                return this._loadDefinition.Overload.Value;
            }
            set
            {
                this._loadDefinition.Overload = new PhysicalQuantity(value, this._loadDefinition.Overload.Unit);
                OnPropertyChanged("Overload");
            }
        }

        public double ShortCircuit
        {
            get
            {
                return this._loadDefinition.ShortCircuit.Value;
            }
            set
            {
                this._loadDefinition.ShortCircuit = new PhysicalQuantity(value, this._loadDefinition.ShortCircuit.Unit);
                OnPropertyChanged("ShortCircuit");
            }
        }

        public bool ConstantPower
        {
            get
            {
                return this._loadDefinition.ConstantPower;
            }
            set
            {
                this._loadDefinition.ConstantPower = value;
                OnPropertyChanged("ConstantPower");
            }
        }
    }
}
