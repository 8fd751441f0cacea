/*
 * Converts a bound integer number of seconds into a WPF Duration for data binding, substituting a
 * fixed fallback when the value cannot be converted.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BELDERIX.API.Licensing.Converters
{
    internal sealed class IntSecondsToDuration : IValueConverter
    {
        public object Convert(object value, Type targetType, object paramter, CultureInfo culture)
        {
            try
            {
                // The unboxing cast needs a boxed int exactly, so a null, long, double or string
                // throws and reaches the catch below.
                return new Duration(TimeSpan.FromSeconds((int)value));
            }
            catch
            {
                // Any failure returns a fixed 99-second duration instead of letting an exception
                // escape into the binding.
                return new Duration(TimeSpan.FromSeconds(99));
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
}
