/*
 * Wraps a global variable value for data binding. Most properties pass through to the DTO, the
 * read-only state comes from the calculation parameters view model, and IDataErrorInfo validation
 * flags a Value that contains a comma.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    public class GlobalVariableDynamicValue : System.ComponentModel.IDataErrorInfo
    {
        public GlobalVariableValueDTO GlobalVariableValue { get; }

        private CalculationParametersViewModel calculationParametersViewModel;

        public GlobalVariableDynamicValue(GlobalVariableValueDTO globalVariableValue,
            CalculationParametersViewModel viewModel)
        {
            this.calculationParametersViewModel = viewModel;
            this.GlobalVariableValue = globalVariableValue;
        }

        public bool IsVisible => this.GlobalVariableValue.IsVisible;
        public string DisplayName => this.GlobalVariableValue.DisplayName;
        /// <summary>
        /// Read-only state follows the view model for the whole calculation, not the variable's own
        /// IsEditable flag.
        /// </summary>
        public bool IsReadOnly => calculationParametersViewModel.IsReadOnly;

        public string Value
        {
            get { return this.GlobalVariableValue.Value; }
            set { this.GlobalVariableValue.Value = value; }
        }


        public string Unit => this.GlobalVariableValue.Unit;
        /// <summary>
        /// Collapsed when there are no source values; SourceValue calls GetSourceValuesAsList on
        /// each access, so this reads it twice.
        /// </summary>
        public System.Windows.Visibility HasSourceValue => this.SourceValue == null || this.SourceValue.Count == 0 ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

        public bool IsEditable => this.GlobalVariableValue.IsEditable;

        public List<string> SourceValue => this.GlobalVariableValue.GetSourceValuesAsList();

        /// <summary>
        /// Only the Value column is checked; a comma yields the error text, while anything else,
        /// including a null Value, yields null for no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (Value == null)
                {
                    return null;
                }

                if (columnName == "Value" && Value.Contains(","))
                {
                    return "Comma should be not used.";
                }

                return null;
            }
        }

        public string Error
        {
            // No object-level error is reported; validation is per column only.
            get { return null; }
        }
    }
}
