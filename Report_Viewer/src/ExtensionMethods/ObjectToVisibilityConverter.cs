/*
 * A one-way WPF converter that shows an element when the bound value is present and collapses it
 * when the value is null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    public class ObjectToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only null counts as absent; an empty string or a zero still gives Visible.
            return value == null ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
