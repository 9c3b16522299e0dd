/*
 * A WPF value converter that negates a bool, swaps Visibility between Visible and Collapsed, and
 * passes any other value through unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    public class NotConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value is bool) return (!(bool) value);
            // Only Visible counts as shown, so Hidden and Collapsed both become Visible.
            if (value is Visibility)
                return ((Visibility) value) == Visibility.Visible ?
                    Visibility.Collapsed
                    : Visibility.Visible;

            return value;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Returns false for every input instead of inverting the value back.
            return false;
        }
        
    }
}
