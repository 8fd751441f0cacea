using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.WpfExtensions
{
    /// <summary>
    /// Converts a <see cref="bool"/> value to whatever you want (<see cref="Visibility"/>, <see cref="string"/>, etc)
    /// </summary>
    /// <typeparam name="T">Type you want to convert it to</typeparam>
    public class BooleanConverter<T> : IValueConverter
    {
        public BooleanConverter(T trueValue, T falseValue)
        {
            this.True = trueValue;
            this.False = falseValue;
        }

        /// <summary>
        /// Sets the output value for when a given value evaluates to true
        /// </summary>
        public T True { get; set; }

        /// <summary>
        /// Sets the output value for when a given value evaluates to false
        /// </summary>
        public T False { get; set; }

        public virtual object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any non-bool value, including null, maps to False.
            return value is bool && (bool)value ? this.True : this.False;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a value of type T equal to True gives true; any other value or type gives
            // false. For InverseBooleanConverter, True is false, so ConvertBack(false) returns
            // true.
            return value is T && EqualityComparer<T>.Default.Equals((T)value, this.True);
        }
    }

    public sealed class BooleanToVisibilityConverter : BooleanConverter<Visibility>
    {
        /// <summary>
        /// false maps to Collapsed, not Hidden, so the element also gives up its layout space.
        /// </summary>
        public BooleanToVisibilityConverter()
            : base(Visibility.Visible, Visibility.Collapsed)
        {
        }
    }

    public sealed class InverseBooleanConverter : BooleanConverter<bool>
    {
        /// <summary>
        /// Swaps the outputs: true gives false and false gives true.
        /// </summary>
        public InverseBooleanConverter()
            : base(false, true)
        {
        }
    }
}
