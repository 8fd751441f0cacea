/*
 * Shows only the file name of a bound path, so C:\data\a.flmc becomes a.flmc, while null stays
 * null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.WpfExtensions
{
    /// <summary>
    /// Converts a complete file path to just the file name
    /// </summary>
    public class StringFileNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            return System.IO.Path.GetFileName(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Passes the text back unchanged and turns null into an empty string, so the full path
            // is not rebuilt.
            return value == null ? string.Empty : value.ToString();
        }
    }
}
