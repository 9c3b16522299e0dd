/*
 * Turns a list of calculation parameter value DTOs into one grid row. The constructor builds a
 * ParameterValueViewModel for each DTO in ascending OrderIndex order and makes the first of these
 * the current ParameterValue. It then sets the row's flags from the whole list. Condition and
 * Content read and write through that current ParameterValue, so they show whatever its getters
 * substitute.
 */
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProductCalculation.CalcParameterValueViewModels
{
    public class CalcParameterValueViewModel:WorkspaceViewModel
    {

        ParameterOverviewDTO _parameter;

        ParameterValueViewModel _parameterValue;

        List<ParameterValueViewModel> _parameterValues = new List<ParameterValueViewModel>();


        public CalcParameterValueViewModel(List<CalcParameterValueDTO> parameterValues, bool isReadOnly)
        {
             
            
            // Sorting here fixes the order of ParameterValues, so the entry with the lowest
            // OrderIndex comes first and becomes the current value.
            foreach (var parameterValue in parameterValues.OrderBy(x=> x.ProductParameterValueDetail.OrderIndex))
                ParameterValues.Add(new ParameterValueViewModel(parameterValue, isReadOnly));
           

            // First() throws on an empty list, so callers must pass at least one DTO.
            _parameterValue = ParameterValues.First();
            _parameter = _parameterValue.Parameter;
            // This overwrites the value assigned just above with the parameter of the first DTO in
            // input order, which need not be the lowest-OrderIndex entry.
            _parameter = parameterValues.First().ProductParameterValueDetail.Parameter;

            // One family-defined entry is enough to mark the whole row.
            IsDefinedByFamily = parameterValues.Any(x => x.ProductParameterValueDetail.IsDefinedByFamily);
            // Calculated wins if any entry has it; for example, three entries with one Calculated
            // give Calculated, and none give NonCalculated.
            ParameterLinkType = parameterValues.Any(x => x.ProductParameterValueDetail.ParameterLinkType == ParameterLinkTypeEnum.Calculated) ? ParameterLinkTypeEnum.Calculated : ParameterLinkTypeEnum.NonCalculated;
            
            
        }


        public string Condition
        {
            get { return ParameterValue.Condition; }
            set
            {
                ParameterValue.Condition = value;

                OnPropertyChanged("Condition");
            }
        }

        public string Content
        {
            get { return ParameterValue.Content; }
            set
            {
                ParameterValue.Content = value;
                OnPropertyChanged("Content");
            }
        }

        /// <summary>
        /// Replacing the current value raises only ParameterValue, not Condition or Content, even
        /// though both read from it.
        /// </summary>
        public ParameterValueViewModel ParameterValue
        {
            get { return _parameterValue; }
            set
            {
                _parameterValue = value;
                OnPropertyChanged("ParameterValue");
            }
        }

        public bool IsDefinedByFamily { get; protected set; }

        public ParameterLinkTypeEnum ParameterLinkType { get; protected set; }

        public List<ParameterValueViewModel> ParameterValues
        {
            get { return _parameterValues; }
            set
            {
                _parameterValues = value;
                OnPropertyChanged("ParameterValues");
            }
        }


        public ParameterOverviewDTO Parameter
        {
            get { return _parameter; }
            set
            {
                _parameter = value;
                OnPropertyChanged("Parameter");
            }
        }

        /// <summary>
        /// Returns a fresh list on each read, so changing it does not change the parameter's own
        /// selections.
        /// </summary>
        public List<string> Selections
        {
            get { return Parameter.Selections.Select(x => x).ToList(); }
        }
    }
}
