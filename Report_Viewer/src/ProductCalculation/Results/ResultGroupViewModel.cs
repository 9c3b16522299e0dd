using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DALDAREL.Gui.WPF.ViewModels;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using Result = Report_Viewer.Calculation.ProductCalculation.Results.Models.Result;


namespace Report_Viewer.Calculation.ProductCalculation.Results
{
	/// <summary>
	/// Wraps one result group for display, along with its optional formula lines.
	/// </summary>
	public class ResultGroupViewModel : WorkspaceViewModel
	{
		private readonly ResultGroup resultGroup;
		private Visibility formulaVisibility;
		private string resultsTitle;
		
		public ResultGroupViewModel(ResultGroup resultGroup)
		{
			this.resultGroup = resultGroup;
			ResultTitleVisibility = Visibility.Collapsed;
		}

		public Visibility FormulaVisibility
		{
			get => formulaVisibility;
			set
			{ 
				formulaVisibility = value;
				OnPropertyChanged("FormulaVisibility");
			}
		}
		
		public ObservableCollection<ResultViewModel> Results
        {
            get
            {
                // Builds fresh view models on every read, so state set on a previous
                // ResultViewModel instance is not kept.
                return new ObservableCollection<ResultViewModel>(resultGroup.Results.Select(x => new ResultViewModel(x)));
            }
        }

        public ObservableCollection<string> Formulas
        {
            get
            {
	            // Each formula result adds up to three lines: the formula, the substituted
	            // formula, and the resulting quantity. The quantity line is added only if at least
	            // one formula exists.
	            var formulas = new List<string>();
	            foreach (var result in resultGroup.Results)
	            {
		            // Results that are not of type Result, such as textual results, contribute no
		            // formula lines.
		            var formulaResult = result as Result;
		            if (formulaResult != null)
		            {
			            if (formulaResult.HasFormula)
			            {
				            formulas.Add($"{formulaResult.Name} = {formulaResult.Formula}");
			            }

			            if (formulaResult.HasSubstitutedFormula)
			            {
				            formulas.Add($"{formulaResult.Name} = {formulaResult.SubstitutedFormula}");
			            }
			            
			            if (formulaResult.HasFormula || formulaResult.HasSubstitutedFormula)
			            {
				            formulas.Add($"{formulaResult.Name} = {formulaResult.PhysicalQuantity}");
			            }
		            }
	            }
	            
	            return new ObservableCollection<string>(formulas);
            }
        }

        public string ResultGroupName => resultGroup.Name;
        
        public Visibility ResultTitleVisibility { get; private set; }
        
        /// <summary>
        /// Setting any title, even null, makes the title row visible for good; no change
        /// notification is raised, so the title must be set before binding.
        /// </summary>
        public string ResultsTitle
        {
	        get { return resultsTitle; }
	        set
	        {
		        resultsTitle = value;
		        ResultTitleVisibility = Visibility.Visible;
	        }
        }
	}
}
