/*
 * Shows one product parameter value as strings for grid cells, wrapping the detail DTO carried
 * inside a calculation parameter value DTO. The constructor copies condition, content, parameter
 * and flags from the detail. The Min, Typ, Max and Condition getters recompute on every read: they
 * show the channel marker when the channel covers the value, "N.A." for textual parameters, and
 * otherwise the formatted value. The setters parse text back into a number and usage written onto
 * the detail DTO, but skip the marker strings. Preview joins the getters' results into one line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DALDAREL.Gui.WPF.ViewModels;
using Report_Viewer.Calculation.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;



namespace Report_Viewer.Calculation.ProductCalculation.CalcParameterValueViewModels
{
    public class ParameterValueViewModel : WorkspaceViewModel
    {
        /// <summary>
        /// Marker shown in place of a value the channel supplies; the setters compare against it so
        /// the marker is never written back into the DTO.
        /// </summary>
        private static string _providedByChannel = "Provided by channel";

        private readonly string _originalParameterId;

        private string _condition;

        private string _content;

        private bool _hasCalculationValue;

        private ParameterOverviewDTO _parameter;

         
        private string _parameterMaxValue;

        private string _parameterMinValue;

        private string _parameterTypValue;

        private ProductParameterValueDetailDTO _parameterValue;

        private CalcParameterValueDTO _calcParameterValueDTO;

        private string _calcParameter;



        /// <summary>
        /// Condition and Content are cached in fields here and later served from them, while Min,
        /// Typ and Max read the detail DTO on every access.
        /// </summary>
        public ParameterValueViewModel(CalcParameterValueDTO calcParameterValue, bool isReadOnly)
        {

            _originalParameterId = calcParameterValue.OriginParameterValueId;

            IsReadOnly = isReadOnly;

            _calcParameterValueDTO = calcParameterValue;

            var productParameterValueDetail = calcParameterValue.ProductParameterValueDetail;
            ParameterValue = productParameterValueDetail;
            ParameterLinkType = productParameterValueDetail.ParameterLinkType;
            _condition = productParameterValueDetail.Condition;
            _content = productParameterValueDetail.Content;
            _parameter = productParameterValueDetail.Parameter;
            IsDefinedByFamily = productParameterValueDetail.IsDefinedByFamily;
            _hasCalculationValue = productParameterValueDetail.HasCalculationValue;
           

        }

        public string TextualValue
        {
            get
            {
                return _calcParameterValueDTO.TextualValue;
            }
            set
            {
                OnPropertyChanged("TextualValue");
            }
        }

        /// <summary>
        /// Textual parameters show "N.A."; for other types, the calculated value is formatted
        /// together with its usage.
        /// </summary>
        public string CalcParameter
        {
            get
            {

                if (Parameter.ParameterType == ParameterType.Textual)
                    _calcParameter = "N.A.";
                else
                    _calcParameter = _calcParameterValueDTO.CalcParameterValue.GetValue(_calcParameterValueDTO.CalcParameterValueUsage);

                return _calcParameter;
            }
            set { }
        }

        private void SaveParameterValue()
        {
        }

        public bool IsDefinedByFamily { get; set; }

        public ParameterLinkTypeEnum ParameterLinkType { get; set; }

        public ProductParameterValueDetailDTO ParameterValue
        {
            get { return _parameterValue; }
            set
            {
                _parameterValue = value;
                OnPropertyChanged("ParameterValue");
            }
        }

        /// <summary>
        /// The row id is the id of the wrapped detail DTO, not the origin id passed in.
        /// </summary>
        public override string Id
        {
            get { return ParameterValue.Id; }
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

        public List<string> Selections
        {
            get { return Parameter.Selections.Select(x => x).ToList(); }
        }

        /// <summary>
        /// The setter stores the flag only in this view model; nothing here copies it to the detail
        /// DTO.
        /// </summary>
        public bool HasCalculationValue
        {
            get { return _hasCalculationValue; }
            set
            {
                _hasCalculationValue = value;
                SaveParameterValue();
                OnPropertyChanged("HasCalculationValue");
            }
        }


        #region Gui Properties
        /// <summary>
        /// Channel coverage is checked before the textual type, so a covered textual parameter
        /// shows the channel marker rather than "N.A.".
        /// </summary>
        public string ParameterMinValue
        {
            get
            {
                if (ParameterValue.IsCoveredByChannel)
                    _parameterMinValue = _providedByChannel;
                else if (Parameter.ParameterType == ParameterType.Textual)
                    _parameterMinValue = "N.A.";
                else
                    _parameterMinValue = ParameterValue.MinValue.GetValue(ParameterValue.MinValueUsage);

                return _parameterMinValue;
            }
            // The setter converts any text except the two markers and writes the result to the
            // DTO. It always raises the change, even when it skips the conversion.
            set
            {
                _parameterMinValue = value;
                if (value != _providedByChannel && value != "Type is textual")
                {
                    // Splits the text into a double value and a ParameterValueUsage, which are
                    // stored together on the DTO.
                    ParameterValueExtension.SetParameterValue(value, out var v, out var v2);
                    ParameterValue.MinValue = v;
                    ParameterValue.MinValueUsage = v2;
                    SaveParameterValue();
                }
                OnPropertyChanged("ParameterMinValue");
            }
        }

        /// <summary>
        /// Same rules as the minimum, applied to TypValue and TypValueUsage.
        /// </summary>
        public string ParameterTypValue
        {
            get
            {
                if (ParameterValue.IsCoveredByChannel)
                    _parameterTypValue = _providedByChannel;
                else if (Parameter.ParameterType == ParameterType.Textual)
                    _parameterTypValue = "N.A.";
                else
                    _parameterTypValue = ParameterValue.TypValue.GetValue(ParameterValue.TypValueUsage);

                return _parameterTypValue;
            }
            set
            {
                _parameterTypValue = value;
                if (value != _providedByChannel && value != "Type is textual")
                {
                    ParameterValueExtension.SetParameterValue(value, out var v, out var v2);
                    ParameterValue.TypValue = v;
                    ParameterValue.TypValueUsage = v2;
                    SaveParameterValue();
                }
                OnPropertyChanged("ParameterTypValue");
            }
        }

        /// <summary>
        /// Same rules as the minimum, applied to MaxValue and MaxValueUsage.
        /// </summary>
        public string ParameterMaxValue
        {
            get
            {
                if (ParameterValue.IsCoveredByChannel)
                    _parameterMaxValue = _providedByChannel;
                else if (Parameter.ParameterType == ParameterType.Textual)
                    _parameterMaxValue = "N.A.";
                else
                    _parameterMaxValue = ParameterValue.MaxValue.GetValue(ParameterValue.MaxValueUsage);

                return _parameterMaxValue;
            }
            set
            {
                _parameterMaxValue = value;
                if (value != _providedByChannel && value != "Type is textual")
                {
                    ParameterValueExtension.SetParameterValue(value, out double v1, out DALRITRO.BRIRARA.EasyAPE.Common.Enums.ParameterValueUsage v2);
                    ParameterValue.MaxValue = v1;
                    ParameterValue.MaxValueUsage = v2;
                    SaveParameterValue();
                }
                OnPropertyChanged("ParameterMaxValue");
            }
        }


        /// <summary>
        /// When the getter substitutes the marker or "N.A.", it also overwrites the cached field,
        /// so later reads keep that text. Otherwise it returns the value cached from the
        /// constructor or the last set.
        /// </summary>
        public string Condition
        {
            get
            {
                if (ParameterValue.IsCoveredByChannel)
                    _condition = _providedByChannel;
                else if (Parameter.ParameterType == ParameterType.Textual)
                    _condition = "N.A.";
                 
                return _condition;
            }
            set
            {
                _condition = value;
                if (value != _providedByChannel && value != "Type is textual")
                {
                    ParameterValue.Condition = value;
                    SaveParameterValue();
                }
                OnPropertyChanged("Condition");
            }
        }

        /// <summary>
        /// Only channel coverage is substituted here, so textual parameters still show their
        /// content.
        /// </summary>
        public string Content
        {
            get
            {
                if (ParameterValue.IsCoveredByChannel) _content = _providedByChannel;
                return _content;
            }
            set
            {
                _content = value;
                if (value != _providedByChannel)
                {
                    ParameterValue.Content = value;
                    SaveParameterValue();
                }
                OnPropertyChanged("Content");
            }
        }

        public string Preview
        {
            get { return GetPreviewString(); }
        }

        #endregion

        /// <summary>
        /// Skips null or empty parts. For example, Min "1", an empty Typ, Max "5" and Condition
        /// "25C" give " Min: 1  Max: 5  At: 25C ". A value covered by the channel shows the marker
        /// in all four parts.
        /// </summary>
        private string GetPreviewString()
        {
            var result = "";
            if (!string.IsNullOrEmpty(ParameterMinValue))
                result += " Min: " + ParameterMinValue + " ";
            if (!string.IsNullOrEmpty(ParameterTypValue))
                result += " Typ: " + ParameterTypValue + " ";
            if (!string.IsNullOrEmpty(ParameterMaxValue))
                result += " Max: " + ParameterMaxValue + " ";

            if (!string.IsNullOrEmpty(Condition))
                result += " At: " + Condition + " ";
            return result;
        }

        public string Error
        {
            get { return "error"; }
        }

        /// <summary>
        /// Returns an empty string for every column name.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return string.Empty;
            }
        }
    }


}
