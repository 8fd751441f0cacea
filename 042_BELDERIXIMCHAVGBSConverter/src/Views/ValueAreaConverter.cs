/*
 * WPF converter that shows an area in square metres with grouped thousands and one decimal, or a
 * dash for zero.
 */
using System;
using System.Windows.Data;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    public class ValueAreaConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double. Formatting uses the current culture, not the
            // culture argument; under en-US, 1234.56 becomes "1,234.6 m²".
            if ((double)value != 0)
                return ((double)value).ToString("#,##0.0 m²");
            else
                return "-";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return false;
        }
    }
}
