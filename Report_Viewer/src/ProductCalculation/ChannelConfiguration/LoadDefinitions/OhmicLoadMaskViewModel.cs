/*
 * Wraps an ohmic load definition for a WPF editing mask. Each bindable property reads from and
 * writes straight into one LoadDefinitionOhmicDTO, and an ItCurveViewModel built from that DTO
 * edits its ItCurve and ItCurveCycles. SetLoadDefinition picks the DTO (the argument, a preset or
 * a fresh one), rebuilds the curve model and raises change notifications so bound views refresh.
 * When the curve model reports a calculation, the handler sets IsCalcLoadActive, which can
 * overwrite LoadValue with the calculated result in A. GetLoadDefinition copies the curve edits
 * back into the DTO before returning it.
 */
namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
	using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
	using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
	using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
	using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
	using System.Windows;
	using System;
	using System.Linq;

	public class OhmicLoadMaskViewModel : LoadMaskViewModel
	{
		public OhmicLoadMaskViewModel(ICalculationQueryService calculationQueryService, LoadDefinitionDTO loadDefinition, string calculationPresetId, bool isReadOnly)
			: base(calculationQueryService, calculationPresetId)
		{
			LoadUnit = new string[]{"W", "A", "Ohm"};
			PwmState = new string[]{"Disable", "Output Voltage", "Duty Cycle"};
			// IsReadOnly has to be set before SetLoadDefinition, because that call passes it into
			// the new ItCurveViewModel.
			IsReadOnly = isReadOnly;

			SetLoadDefinition(loadDefinition);
		}

		/// <summary>
		/// Kept by reference: when a matching DTO is passed in, every setter writes into the
		/// caller's own object rather than a copy.
		/// </summary>
		private LoadDefinitionOhmicDTO _loadDefinition;

		#region Members

		public string[] LoadUnit { get; set; }
		public string[] PwmState { get; set; }

		#endregion

		#region private Methods

		public void SetLoadDefinition(LoadDefinitionDTO loadDefinition)
		{
			// A null argument or one of another load type falls back to the preset for
			// calculationPresetId when there is an id and the query returns one, otherwise to a
			// new empty DTO. A DTO whose LoadType is Ohmic must really be a
			// LoadDefinitionOhmicDTO, or the cast below throws.
			if (loadDefinition == null || loadDefinition.LoadType != LoadType.Ohmic)
			{
				this._loadDefinition = calculationPresetId != null ? (calculationQueryService.GetOhmicPresets(calculationPresetId) ?? new LoadDefinitionOhmicDTO()) : new LoadDefinitionOhmicDTO();
			}
			else
			{
				this._loadDefinition = (LoadDefinitionOhmicDTO)loadDefinition;
			}

			if (this._loadDefinition != null)
			{
				// Each call builds a new curve model over the DTO's curve, so ItCurveViewModel is
				// announced again at the end for bindings to pick up the new instance.
				this.itCurveViewModel = new ItCurveViewModel(_loadDefinition.ItCurve, _loadDefinition.ItCurveCycles, IsReadOnly);
			}

			this.itCurveViewModel.CalculatedEvent += ItCurveViewModel_CalculatedEvent;

			OnUpdate();

			OnPropertyChanged(nameof(ItCurveViewModel));
		}

		private void ItCurveViewModel_CalculatedEvent(object sender, EventArgs e)
		{
			// A calculation that leaves curve values switches the computed load on and recomputes
			// LoadValue; an empty curve switches it off and leaves LoadValue and its unit
			// unchanged.
			this.IsCalcLoadActive = this.itCurveViewModel.ItCurveValues.Any();
		}

		public LoadDefinitionOhmicDTO GetLoadDefinition()
		{
			// ToList gives the DTO its own list, detached from the curve model's collection. The
			// returned object is the live DTO, so later edits through this view model still change
			// it.
			this._loadDefinition.ItCurve = itCurveViewModel.ItCurveValues.ToList();
			this._loadDefinition.ItCurveCycles = itCurveViewModel.ItCurveCycles;
			return this._loadDefinition;
		}

		/// <summary>
		/// Raises a change for every bound property at once, since swapping the DTO changes all
		/// their values without going through the setters.
		/// </summary>
		private void OnUpdate()
		{
			OnPropertyChanged(nameof(LoadValue));
			OnPropertyChanged(nameof(SelectedLoadUnit));
			OnPropertyChanged(nameof(LoadTolerance));
			OnPropertyChanged(nameof(SelectedPwmState));
			OnPropertyChanged(nameof(PwmValue));
			OnPropertyChanged(nameof(PwmFrequency));
			OnPropertyChanged(nameof(UsageValue));
			OnPropertyChanged(nameof(DefinedAt));
			OnPropertyChanged(nameof(InductanceTolerance));
			OnPropertyChanged(nameof(Inductance));
			OnPropertyChanged(nameof(ReverseBlocked));
			OnPropertyChanged(nameof(WireHarness));
			OnPropertyChanged(nameof(Freewheeling));
			OnPropertyChanged(nameof(IsCalcLoadActive));
			OnPropertyChanged(nameof(Protection));
			OnPropertyChanged(nameof(Diagnosis));
			OnPropertyChanged(nameof(Openload));
			OnPropertyChanged(nameof(Overload));
			OnPropertyChanged(nameof(ShortCircuit));
		}

		#endregion

		#region Properties

		public bool IsCalcLoadActive
		{
			get { return _loadDefinition.UseItCurve; }
			set
			{
				this._loadDefinition.UseItCurve = value;
				if (value)
				{
					// LoadValue is set first under the old unit, then only the unit is relabelled.
					// Example: 12 W with a curve result of 3.5 becomes 3.5 W, then 3.5 A.
					this.LoadValue = (double)this.ItCurveViewModel.CalculateItCurve();
					SelectedLoadUnit = "A";
				}
				OnPropertyChanged(nameof(IsCalcLoadActive));
			}
		}

		public string SelectedLoadUnit
		{
			get
			{
				return _loadDefinition.LoadValue.Unit;
			}
			set
			{
				// Only the unit label changes and the number is kept, so switching 5 A to Ohm
				// gives 5 Ohm with no conversion.
				this._loadDefinition.LoadValue = new PhysicalQuantity(_loadDefinition.LoadValue.Value, value);
				OnPropertyChanged(nameof(SelectedLoadUnit));
			}
		}


		public string SelectedPwmState
		{
			get { return _loadDefinition.PwmState; }
			set
			{
				_loadDefinition.PwmState = value;
				OnPropertyChanged(nameof(SelectedPwmState));
			}
		}

		public double LoadValue
		{
			get { return _loadDefinition.LoadValue.Value; }
			set
			{
				// The quantity is replaced as a whole, carrying over the current unit; the other
				// quantity-backed properties below follow the same pattern.
				this._loadDefinition.LoadValue = new PhysicalQuantity(value, _loadDefinition.LoadValue.Unit);
				OnPropertyChanged(nameof(LoadValue));
			}
		}

		public bool ReverseBlocked
		{
			get { return _loadDefinition.ReverseBlocked; }
			set { _loadDefinition.ReverseBlocked = value; OnPropertyChanged(nameof(ReverseBlocked)); }
		}

		public double UsageValue
		{
			get { return _loadDefinition.Usage; }
			set
			{
				_loadDefinition.Usage = value;
				OnPropertyChanged(nameof(UsageValue));
			}
		}

		public double PwmValue
		{
			get { return _loadDefinition.Pwm.Value; }
			set
			{
				_loadDefinition.Pwm = new PhysicalQuantity(value, _loadDefinition.Pwm.Unit);
				OnPropertyChanged(nameof(PwmValue));
			}
		}

		public double PwmFrequency
		{
			get { return _loadDefinition.PwmFrequency.Value; }
			set
			{
				_loadDefinition.PwmFrequency = new PhysicalQuantity(value, _loadDefinition.PwmFrequency.Unit);
				OnPropertyChanged(nameof(PwmFrequency));
			}
		}

		public double WireHarness
		{
			get { return _loadDefinition.WireHarness.Value; }
			set
			{
				_loadDefinition.WireHarness = new PhysicalQuantity(value, _loadDefinition.WireHarness.Unit);
				OnPropertyChanged(nameof(WireHarness));
			}
		}

		public bool Freewheeling
		{
			get { return _loadDefinition.Freewheeling; }
			set { _loadDefinition.Freewheeling = value; OnPropertyChanged(nameof(Freewheeling)); }
		}

		public double InductanceTolerance
		{
			get { return _loadDefinition.InductanceTolerance; }
			set { _loadDefinition.InductanceTolerance = value; OnPropertyChanged(nameof(InductanceTolerance)); }
		}

		public double Inductance
		{
			get { return _loadDefinition.Inductance.Value; }
			set
			{
				_loadDefinition.Inductance = new PhysicalQuantity(value, _loadDefinition.Inductance.Unit);
				OnPropertyChanged(nameof(Inductance));
			}
		}

		public double DefinedAt
		{
			get { return _loadDefinition.DefinedAtValue.Value; }
			set
			{
				_loadDefinition.DefinedAtValue = new PhysicalQuantity(value, _loadDefinition.DefinedAtValue.Unit);
				OnPropertyChanged(nameof(DefinedAt));
			}
		}

		public double LoadTolerance
		{
			get { return _loadDefinition.LoadTolerance; }
			set
			{
				_loadDefinition.LoadTolerance = value;
				OnPropertyChanged(nameof(LoadTolerance));
			}
		}

		public ProtectionEnum Protection
		{
			get { return _loadDefinition.Protection; }
			set { _loadDefinition.Protection = value; OnPropertyChanged(nameof(Protection)); }
		}

		public DiagnosisEnum Diagnosis
		{
			get { return _loadDefinition.Diagnosis; }
			set { _loadDefinition.Diagnosis = value; OnPropertyChanged(nameof(Diagnosis)); }
		}

		/// <summary>
		/// Openload, Overload and ShortCircuit expose only their numbers, so their units stay
		/// whatever the DTO holds and cannot be changed through this mask.
		/// </summary>
		public double Openload
		{
			get { return _loadDefinition.Openload.Value; }
			set { _loadDefinition.Openload = new PhysicalQuantity(value, _loadDefinition.Openload.Unit); OnPropertyChanged(nameof(Openload)); }
		}

		public double Overload
		{
			get { return _loadDefinition.Overload.Value; }
			set { _loadDefinition.Overload = new PhysicalQuantity(value, _loadDefinition.Overload.Unit); OnPropertyChanged(nameof(Overload)); }
		}

		public double ShortCircuit
		{
			get { return _loadDefinition.ShortCircuit.Value; }
			set { _loadDefinition.ShortCircuit = new PhysicalQuantity(value, _loadDefinition.ShortCircuit.Unit); OnPropertyChanged(nameof(ShortCircuit)); }
		}

		#endregion
	}
}
