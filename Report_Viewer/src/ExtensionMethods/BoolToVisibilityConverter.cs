/*
 * Maps a bool binding value to Visibility.Visible for true and Visibility.Collapsed for false; any
 * other value, null included, gives DependencyProperty.UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Report_Viewer.Calculation.ExtensionMethods
{
	[Obsolete("use BooleanToVisibilityConverter from System.Windows.Controls")]
	public class BoolToVisibilityConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is bool))
			{
				// UnsetValue makes WPF use the binding's fallback or default value instead of a
				// wrong type.
				return DependencyProperty.UnsetValue;
			}

			return ((bool) value) ? Visibility.Visible : Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
