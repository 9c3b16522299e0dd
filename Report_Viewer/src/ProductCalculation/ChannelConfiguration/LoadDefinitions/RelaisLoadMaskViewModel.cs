/*
 * Wraps a Relais load definition for a WPF editing mask over one LoadDefinitionRelaisDTO, with the
 * same flow as the ohmic mask: SetLoadDefinition chooses the DTO, builds an ItCurveViewModel from
 * its curve and refreshes bindings, and a finished curve calculation drives IsCalcLoadActive and
 * LoadValue. Compared with the ohmic mask it exposes EffInductance and has no PWM value, state or
 * frequency properties. GetLoadDefinition writes the curve edits back and returns the same DTO
 * that the setters change.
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

	public class RelaisLoadMaskViewModel : LoadMaskViewModel
	{
		public RelaisLoadMaskViewModel(ICalculationQueryService calculationQueryService, LoadDefinitionDTO loadDefinition, string calculationPresetId, bool isReadOnly)
			: base(calculationQueryService, calculationPresetId)
		{
			LoadUnit = new string[] { "W", "A", "Ohm" };
			PwmState = new string[] { "Disable", "Output Voltage", "Duty Cycle" };
			// Needed before SetLoadDefinition, which hands IsReadOnly to the curve model it
			// creates.
			IsReadOnly = isReadOnly;

			SetLoadDefinition(loadDefinition);
		}

		/// <summary>
		/// Points at the caller's DTO when one of type Relais is passed, so property edits land
		/// directly in that object.
		/// </summary>
		private LoadDefinitionRelaisDTO _loadDefinition;

		#region Members

		public string[] LoadUnit { get; set; }
		public string[] PwmState { get; set; }

		#endregion

		#region private Methods

		public void SetLoadDefinition(LoadDefinitionDTO loadDefinition)
		{
			// Null or non-Relais input falls back to the preset for calculationPresetId when an id
			// is given and the query returns one, else to a new empty DTO; a DTO marked Relais
			// that is not a LoadDefinitionRelaisDTO makes the cast throw.
			if (loadDefinition == null || loadDefinition.LoadType != LoadType.Relais)
			{
				this._loadDefinition = calculationPresetId != null ? (calculationQueryService.GetRelaisPresets(calculationPresetId) ?? new LoadDefinitionRelaisDTO()) : new LoadDefinitionRelaisDTO();
			}
			else
			{
				this._loadDefinition = (LoadDefinitionRelaisDTO)loadDefinition;
			}

			if (this._loadDefinition != null)
			{
				// A fresh curve model replaces the old one on every call, which is why
				// ItCurveViewModel is re-announced after OnUpdate.
				this.itCurveViewModel = new ItCurveViewModel(_loadDefinition.ItCurve, _loadDefinition.ItCurveCycles, IsReadOnly);
			}

			this.itCurveViewModel.CalculatedEvent += ItCurveViewModel_CalculatedEvent;
			OnUpdate();

			OnPropertyChanged(nameof(ItCurveViewModel));
		}

		private void ItCurveViewModel_CalculatedEvent(object sender, EventArgs e)
		{
			// Any curve values turn the computed load on, which recalculates LoadValue in A; no
			// values turn it off without restoring the earlier value or unit.
			this.IsCalcLoadActive = this.itCurveViewModel.ItCurveValues.Any();
		}

		public LoadDefinitionRelaisDTO GetLoadDefinition()
		{
			// The curve model's values are copied into a new list so the DTO no longer shares that
			// collection; the DTO itself is returned by reference.
			this._loadDefinition.ItCurve = itCurveViewModel.ItCurveValues.ToList();
			this._loadDefinition.ItCurveCycles = itCurveViewModel.ItCurveCycles;
			return this._loadDefinition;
		}

		/// <summary>
		/// Refreshes all bound properties after a DTO swap, because the new values never passed
		/// through the setters.
		/// </summary>
		private void OnUpdate()
		{
			OnPropertyChanged(nameof(LoadValue));
			OnPropertyChanged(nameof(SelectedLoadUnit));
			OnPropertyChanged(nameof(LoadTolerance));
			OnPropertyChanged(nameof(UsageValue));
			OnPropertyChanged(nameof(ReverseBlocked));
			OnPropertyChanged(nameof(DefinedAt));
			OnPropertyChanged(nameof(InductanceTolerance));
			OnPropertyChanged(nameof(Inductance));
			OnPropertyChanged(nameof(EffInductance));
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
					// Value first, then unit: a load of 20 W with a curve result of 2 becomes 2 W
					// and then 2 A.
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
				// Relabels the unit without converting, so 2 A switched to W reads 2 W.
				this._loadDefinition.LoadValue = new PhysicalQuantity(_loadDefinition.LoadValue.Value, value);
				OnPropertyChanged(nameof(SelectedLoadUnit));
			}
		}

		public double LoadValue
		{
			get { return _loadDefinition.LoadValue.Value; }
			set
			{
				// Builds a new quantity with the new number and the existing unit instead of
				// changing the stored one; the other quantity-backed setters do the same.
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

		/// <summary>
		/// Only present on Relais loads; its unit comes from the DTO and is left untouched by the
		/// setter.
		/// </summary>
		public double EffInductance
		{
			get { return _loadDefinition.EffInductance.Value; }
			set { _loadDefinition.EffInductance = new PhysicalQuantity(value, _loadDefinition.EffInductance.Unit); OnPropertyChanged(nameof(EffInductance)); }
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
