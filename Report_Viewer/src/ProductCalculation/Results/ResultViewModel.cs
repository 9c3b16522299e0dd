using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.ViewModels;
using Report_Viewer.Calculation.ExtensionMethods;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace Report_Viewer.Calculation.ProductCalculation.Results
{
    /// <summary>
    /// Display wrapper for one result. It handles numeric results and textual results; any other
    /// result type is shown by name only.
    /// </summary>
    public class ResultViewModel : WorkspaceViewModel
    {       		
		private Brush _infoTextColor;
        private Visibility _infoTextVisibility;
        private Brush _resultColor;
        private Brush _fontColor;
        private readonly string _numberFormat;
        private readonly bool _bold;
        private readonly bool _underline;
        private readonly bool _italic;
        private readonly bool _isTextualResult;
        private PhysicalQuantity _physicalQuantity;
        private RelayCommand _copyToClipboardCommand;

        public ResultViewModel(AbstractResult result)
        {
			Name = result.Name;
			
			var resulting = result as Result;
			if (resulting != null)
			{
				_physicalQuantity = resulting.PhysicalQuantity;
				_numberFormat = resulting.NumberFormat;
				InfoText = resulting.InfoText;
				ResultColor = new SolidColorBrush(resulting.ResultStatus.ToColor());
				_infoTextColor = new SolidColorBrush(resulting.ResultStatus.ToColor());
				InfoTextVisibility = string.IsNullOrEmpty(InfoText) ? Visibility.Collapsed : Visibility.Visible;
				// Numeric results return early, so the textual-result fields stay at their
				// defaults.
				return;
			}
			
			var textualResult = result as TextualResult;
			if (textualResult != null)
			{
				Content = textualResult.Content;
				FontColor = new SolidColorBrush(textualResult.FontColor);
				_bold = textualResult.Bold;
				_italic = textualResult.Italic;
				_underline = textualResult.Underline;
				_isTextualResult = true;
			}
        }

        public ICommand CopyToClipboardCommand
        {
            get { return _copyToClipboardCommand ?? (_copyToClipboardCommand = new RelayCommand(param => OnCopyToClipboard())); }
        }

        private void OnCopyToClipboard()
        {
            // Numeric copy format, for example "Power: 1.5 W". The value uses the invariant
            // culture, so the decimal separator is always a dot.
            var content = _isTextualResult ? Content : Name + ": " + Value + " " + Unit;
            Clipboard.SetData(DataFormats.Text, content);
        }
        
        public Visibility TextualResultVisibility => !_isTextualResult ? Visibility.Collapsed : Visibility.Visible;

        public string Content { get; }

        public FontStyle Italic => !_italic ? FontStyles.Normal : FontStyles.Italic;

        public FontWeight Bold => !_bold ? FontWeights.Normal : FontWeights.Bold;

        /// <summary>
        /// Null means no decoration, which keeps the binding valid when underline is off.
        /// </summary>
        public TextDecorationCollection Underline => _underline ? TextDecorations.Underline : null;

        public string Unit => _physicalQuantity.Unit;

        /// <summary>
        /// An empty string is shown when the quantity has no value; otherwise the value is
        /// formatted with the result's own number format.
        /// </summary>
        public string Value => _physicalQuantity.HasValue
            ? _physicalQuantity.Value.ToString(_numberFormat, CultureInfo.InvariantCulture)
            : string.Empty;

        public string Name { get; }

        public string InfoText { get; }

        public Visibility InfoTextVisibility
        {
            get { return _infoTextVisibility; }
            set
            {
                _infoTextVisibility = value;
                OnPropertyChanged("InfoTextVisibility");
            }
        }

        public Brush ResultColor
        {
            get { return _resultColor; }
            set
            {
                _resultColor = value;
                OnPropertyChanged("ResultColor");
            }
        }

        public Brush FontColor
        {
            get { return _fontColor; }
            set
            {
                _fontColor = value;
                OnPropertyChanged("FontColor");
            }
        }

        public Brush InfoTextColor
        {
            get { return _infoTextColor; }
            set
            {
                _infoTextColor = value;
                OnPropertyChanged("InfoTextColor");
            }
        }
    }
}
