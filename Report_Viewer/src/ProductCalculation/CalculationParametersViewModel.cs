/*
 * Loads a calculation preset for a project and splits its global variables into preset-level and
 * product-level lists for display. SetCalculationPreset fetches the preset and lists its visible
 * variables that are not covered by the product. It also records the preset as the source for
 * later regrouping. Each CalcProductSelectedEvent then fills ProductGlobalVariableValues from the
 * product and rebuilds GlobalVariableValues from that preset, so a preset must be set before a
 * product is selected. GlobalVariables and OperatingRanges read and write the active preset
 * directly.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Report_Viewer.Calculation.Events;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using DALDAREL.Gui.WPF.ViewModels;
using Microsoft.Practices.Prism.Events;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.ProductCalculation
{
	public class CalculationParametersViewModel : WorkspaceViewModel
	{
		private readonly ICalculationQueryService _calculationQueryService;
		private CalculationPresetDTO _activeCalculationPreset;
		private ObservableCollection<GlobalVariableDynamicValue> _globalVariableValues;
		private ObservableCollection<GlobalVariableDynamicValue> _productGlobalVariableValues = new ObservableCollection<GlobalVariableDynamicValue>();
		private List<CalculationModeListDTO> _calculationModes;
		private List<CalculationPresetOverviewDTO> _calculationPresets;
		/// <summary>
		/// Set together with _activeCalculationPreset and used as the source list when a product
		/// selection rebuilds GlobalVariableValues.
		/// </summary>
		private CalculationPresetDTO _originalPreset;

		public CalculationParametersViewModel(IEventAggregator eventAggregator, ICalculationQueryService calculationQueryService)
		{
			_calculationQueryService = calculationQueryService;
			// From here on, each CalcProductSelectedEvent regroups the global variables.
			eventAggregator.GetEvent<CalcProductSelectedEvent>().Subscribe(CalcProductSelected);
		}

		private void CalcProductSelected(CalcProductDTO obj)
		{
			// A null product leaves both lists unchanged.
			if (obj != null)
			{
				// Only the product's visible variables are shown, sorted by display name.
				ProductGlobalVariableValues = new ObservableCollection<GlobalVariableDynamicValue>(from gd in obj.GlobalVariableValues
					where gd.IsVisible
					select new GlobalVariableDynamicValue(gd, this) into g
					orderby g.DisplayName
					select g);
				// Keeps every original-preset variable whose key the product does not define,
				// whether or not the product shows it. Unlike SetSelectedCalculationPreset, no
				// IsVisible or IsCoveredByProduct filter applies. For example, preset keys A, B, C
				// and product keys B (visible) and C (hidden) give product list B and preset list
				// A.
				GlobalVariableValues = new ObservableCollection<GlobalVariableDynamicValue>(from gd in _originalPreset.GlobalVariables.GlobalVariableValues
					where obj.GlobalVariableValues.All((GlobalVariableValueDTO y) => y.Key != gd.Key)
					select gd into x
					select new GlobalVariableDynamicValue(x, this) into x
					orderby x.DisplayName
					select x);
			}
		}

		public ObservableCollection<GlobalVariableDynamicValue> GlobalVariableValues
		{
			get
			{
				return _globalVariableValues;
			}
			set
			{
				_globalVariableValues = value;
				OnPropertyChanged("GlobalVariableValues");
			}
		}

		public ObservableCollection<GlobalVariableDynamicValue> ProductGlobalVariableValues
		{
			get
			{
				return _productGlobalVariableValues;
			}
			set
			{
				_productGlobalVariableValues = value;
				OnPropertyChanged("ProductGlobalVariableValues");
			}
		}

		public GlobalVariablesDTO GlobalVariables
		{
			get
			{
				// Reads and writes go straight to the active preset, so SetCalculationPreset must
				// have run first.
				return _activeCalculationPreset.GlobalVariables;
			}
			set
			{
				_activeCalculationPreset.GlobalVariables = value;
				OnPropertyChanged("GlobalVariables");
			}
		}

		public OperatingRangesDTO OperatingRanges
		{
			get
			{
				return _activeCalculationPreset.OperatingRanges;
			}
			set
			{
				_activeCalculationPreset.OperatingRanges = value;
				OnPropertyChanged("OperatingRanges");
			}
		}

		public List<CalculationPresetOverviewDTO> CalculationPresets
		{
			get
			{
				return _calculationPresets;
			}
			set
			{
				_calculationPresets = value;
				OnPropertyChanged("CalculationPresets");
			}
		}

		public void SetCalculationPreset(string calcProjectId)
		{
			CalculationPresetDTO calculationPresetDTO = _calculationQueryService.GetCalculationPresetViaProjectId(calcProjectId);
			SetSelectedCalculationPreset(calculationPresetDTO);
		}

		public List<CalculationModeListDTO> CalculationModes
		{
			get
			{
				return _calculationModes;
			}
			set
			{
				_calculationModes = value;
				OnPropertyChanged("CalculationModes");
			}
		}

		private void SetSelectedCalculationPreset(CalculationPresetDTO calculationPreset)
		{
			_activeCalculationPreset = calculationPreset;
			// Only variables that are visible and not covered by the product are listed, in the
			// preset's own order.
			GlobalVariableValues = new ObservableCollection<GlobalVariableDynamicValue>(from g in _activeCalculationPreset.GlobalVariables.GlobalVariableValues
				where g.IsVisible && !g.IsCoveredByProduct
				select new GlobalVariableDynamicValue(g, this));
			_originalPreset = calculationPreset;
		}
	}
}
