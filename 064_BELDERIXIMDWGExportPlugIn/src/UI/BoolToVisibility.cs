/*
 * WPF value converters for bindings: one maps a bool to Visible or Hidden, the other negates a
 * bool, and both catch a failed cast instead of throwing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BELDERIX.IM.DWG.Export.PlugIn.UI
{
    public sealed class BoolToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object paramter, CultureInfo culture)
        {
            try
            {

                if ((bool)value)
                    return Visibility.Visible;

                // Hidden, not Collapsed, so the element keeps its layout space; null or non-bool
                // values also end up Hidden through the catch.
                return Visibility.Hidden;
            }
            catch
            {
                return Visibility.Hidden;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Always returns false, whatever the input, in both converters.
            return false;
        }
    }

    public sealed class BoolToBoolInverted : IValueConverter
    {
        public object Convert(object value, Type targetType, object paramter, CultureInfo culture)
        {
            try
            {
                return !(bool)value;
            }
            catch
            {
                // A null or non-bool value fails the cast and yields false, the same result as an
                // input of true.
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
}
