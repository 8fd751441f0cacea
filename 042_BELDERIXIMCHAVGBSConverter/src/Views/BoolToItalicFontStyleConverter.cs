/*
 * Binding converter that turns true into italic and false into normal font style. The value must
 * be a bool for the cast to succeed. Converting back leaves the source unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    public class BoolToItalicFontStyleConverter : DependencyObject, IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? FontStyles.Italic : FontStyles.Normal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion Methods
    }
}
