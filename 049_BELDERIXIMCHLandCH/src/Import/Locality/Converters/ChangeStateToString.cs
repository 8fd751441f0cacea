/*
 * WPF one-way converter that turns a ChangeState value into its localized resource text for
 * display. A value that cannot be unboxed as ChangeState, or that has no matching case, becomes an
 * empty string rather than an exception.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BELDERIX.IM.CH.LandCH.Import.Locality.Enums;
using BELDERIX.IM.CH.LandCH.Properties;

namespace BELDERIX.IM.CH.LandCH.Import.Locality.Converters
{
    public sealed class ChangeStateToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object paramter, CultureInfo culture)
        {
            try
            {
                // Unboxing throws on null or on a value of another type. The catch below turns
                // either failure into an empty string.
                var stateString = (ChangeState)value;

                switch (stateString)
                {
                    case ChangeState.Deleted:
                        return BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_ChangeStateDeleted; ;
                    case ChangeState.AttributeAndGeomChanged:
                        return BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_ChangeStateAttributeAndGeomChanged;
                    case ChangeState.AttributeChanged:
                        return BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_ChangeStateAttributeChanged;
                    case ChangeState.GeomChanged:
                        return BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_ChangeStateGeomChanged;
                    case ChangeState.NoChanges:
                        return BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_ChangeStateNoChanges;
                    case ChangeState.New:
                        return BELDERIX.IM.CH.LandCH.Properties.Resources.LocalityImport_ChangeStateNew;
                    default:
                        return string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The input is ignored, and NoChanges is returned for any value, so the converter carries
        /// no information back from the UI.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ChangeState.NoChanges;
        }
    }
}
