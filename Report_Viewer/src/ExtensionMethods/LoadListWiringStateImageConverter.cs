/*
 * A WPF value converter that turns a wiring state into the pack path of an icon in the
 * Report-Viewer resources. Convert handles each known state explicitly. ConvertBack throws, so the
 * converter suits one-way bindings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    /// <summary>
    /// Maps a wiring state to a pack URI for an icon. None and non-enum values give
    /// UnsetValue, so the binding falls back to its default or FallbackValue.
    /// </summary>
    public class LoadListWiringStateImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Null, and any value that is not a boxed LoadListItemWiringState, gives UnsetValue
            // instead of throwing.
            if (!(value is LoadListItemWiringState))
                return DependencyProperty.UnsetValue;
            switch ((LoadListItemWiringState)value)
            {
                // None has no icon and is handled like a non-enum value.
                case LoadListItemWiringState.None:
                    return DependencyProperty.UnsetValue;
                case LoadListItemWiringState.NotWired:
                    return @"/Report-Viewer;component/Resources/NotWired.png";
                case LoadListItemWiringState.Wired:
                    return @"/Report-Viewer;component/Resources/Wired.png";
                case LoadListItemWiringState.WiredInconsistend:
                    return @"/Report-Viewer;component/Resources/WiredInconsistend.png";
                case LoadListItemWiringState.WiredDeleted:
                    // The file name for WiredDeleted differs from the enum member name.
                    return @"/Report-Viewer;component/Resources/WiredObsolete.png";
                default:
                    // Values without a case, such as an integer cast to the enum, throw from
                    // inside the binding.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
