/*
 * WPF converter that shows a boolean as the German words "ja" or "nein"; ConvertBack returns false
 * for any input.
 */
using System;
using System.Windows.Data;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    public class ValueBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed bool, so any other type fails the cast.
            if ((bool)value == true)
                return "ja";
            else if ((bool)value == false)
                return "nein";
            else
                return "-";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return false;
        }
    }
}
