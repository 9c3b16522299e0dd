/*
 * Wraps a supply load definition for a WPF editing mask: output voltage, output current, their
 * tolerances, wire harness and freewheeling are read from and written into one
 * LoadDefinitionSupplyDTO. SetLoadDefinition chooses the DTO, builds an ItCurveViewModel from its
 * curve and refreshes bindings. No calculation handler is attached here, so curve edits never
 * change the output values and reach the DTO only through GetLoadDefinition.
 */
namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
	using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
	using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
	using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
	using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
	using System.Windows;
	using System.Linq;

	public class SupplyLoadMaskViewModel : LoadMaskViewModel
	{
		public SupplyLoadMaskViewModel(ICalculationQueryService calculationQueryService, LoadDefinitionDTO loadDefinition, string calculationPresetId, bool isReadOnly)
			: base(calculationQueryService, calculationPresetId)
		{
			LoadUnit = new string[] { "W", "A", "Ohm" };
			PwmState = new string[] { "Disable", "Output Voltage", "Duty Cycle" };
			// Set before SetLoadDefinition, which passes it on to the new curve model.
			IsReadOnly = isReadOnly;

			SetLoadDefinition(loadDefinition);
		}

		private LoadDefinitionSupplyDTO _loadDefinition;

		#region Members

		public string[] LoadUnit { get; set; }

		public string[] PwmState { get; set; }

		#endregion

		#region private Methods

		public void SetLoadDefinition(LoadDefinitionDTO loadDefinition)
		{
			// Null or non-Supply input falls back to the preset for calculationPresetId when there
			// is an id and the query returns one, else to an empty DTO; a DTO marked Supply must
			// be a LoadDefinitionSupplyDTO or the cast throws.
			if (loadDefinition == null || loadDefinition.LoadType != LoadType.Supply)
			{
				this._loadDefinition = calculationPresetId != null ? (calculationQueryService.GetSupplyPresets(calculationPresetId) ?? new LoadDefinitionSupplyDTO()) : new LoadDefinitionSupplyDTO();
			}
			else
			{
				this._loadDefinition = (LoadDefinitionSupplyDTO)loadDefinition;
			}

			if (this._loadDefinition != null)
			{
				this.itCurveViewModel = new ItCurveViewModel(_loadDefinition.ItCurve, _loadDefinition.ItCurveCycles, IsReadOnly);
			}
			OnUpdate();

			OnPropertyChanged(nameof(ItCurveViewModel));
		}

		public LoadDefinitionSupplyDTO GetLoadDefinition()
		{
			// Copies the curve values into a new list and the cycles back into the DTO, then
			// returns that same DTO, so later edits through this view model still reach it.
			this._loadDefinition.ItCurve = itCurveViewModel.ItCurveValues.ToList();
			this._loadDefinition.ItCurveCycles = itCurveViewModel.ItCurveCycles;
			return this._loadDefinition;
		}

		/// <summary>
		/// Announces every bound property after a DTO swap, since the new values never went through
		/// the setters.
		/// </summary>
		private void OnUpdate()
		{
			OnPropertyChanged(nameof(OutputVoltageValue));
			OnPropertyChanged(nameof(OutputCurrentValue));
			OnPropertyChanged(nameof(OutputVoltageTolerance));
			OnPropertyChanged(nameof(OutputCurrentTolerance));
			OnPropertyChanged(nameof(WireHarness));
			OnPropertyChanged(nameof(Freewheeling));
		}

		#endregion

		#region Properties

		public double OutputVoltageValue
		{
			get { return _loadDefinition.OutputVoltage.Value; }
			set
			{
				// Replaces the quantity whole, keeping its current unit, so only the number can be
				// edited here.
				_loadDefinition.OutputVoltage = new PhysicalQuantity(value, _loadDefinition.OutputVoltage.Unit);
				OnPropertyChanged(nameof(OutputVoltageValue));
			}
		}

		public double OutputVoltageTolerance
		{
			get { return _loadDefinition.OutputVoltageTolerance; }
			set
			{
				_loadDefinition.OutputVoltageTolerance = value;
				OnPropertyChanged(nameof(OutputVoltageTolerance));
			}
		}

		public double OutputCurrentValue
		{
			get { return _loadDefinition.OutputCurrent.Value; }
			set
			{
				_loadDefinition.OutputCurrent = new PhysicalQuantity(value, _loadDefinition.OutputCurrent.Unit);
				OnPropertyChanged(nameof(OutputCurrentValue));
			}
		}

		public double OutputCurrentTolerance
		{
			get { return _loadDefinition.OutputCurrentTolerance; }
			set
			{
				_loadDefinition.OutputCurrentTolerance = value;
				OnPropertyChanged(nameof(OutputCurrentTolerance));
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

		#endregion
	}
}
