/*
 * WPF binding converter that shows an element when the bound value is false and collapses it when
 * the value is true. Any value that can't be unboxed as a bool, including null, also collapses it.
 * Converting back always yields false.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BELDERIX.API.Licensing.Converters
{
    internal sealed class BoolToVisibilityInverted : IValueConverter
    {
        public object Convert(object value, Type targetType, object paramter, CultureInfo culture)
        {
            try
            {
                return (bool)value ? Visibility.Collapsed : Visibility.Visible;
            }
            catch
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
}
