/*
 * WPF binding converter that negates a bool in both directions, so it also works in two-way
 * bindings. In either direction, a null or non-bool value returns false instead of throwing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BELDERIX.API.Licensing.Converters
{
    internal sealed class InvertBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object paramter, CultureInfo culture)
        {
            try
            {
                return !(bool)value;
            }
            catch
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return !(bool)value;
            }
            catch
            {
                return false;
            }
        }
    }
}
