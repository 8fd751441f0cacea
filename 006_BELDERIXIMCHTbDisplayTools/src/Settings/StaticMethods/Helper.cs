/*
 * Converts stored text into colors and booleans for the settings readers and the importer.
 */
using BELDERIX.IM.CH.TbDisplayTools.Properties;
using BELDERIX.IM.CH.TbDisplayTools.Settings.Exceptions;
using System.Drawing;

namespace BELDERIX.IM.CH.TbDisplayTools.Settings.StaticMethods
{
    public static class Helper
    {
        /// <summary>
        /// Prefixes '#' and parses the text as hex, so an exported FFFF0000 reads back as opaque
        /// red; any text that fails gives Black.
        /// </summary>
        public static Color GetColorFromString(string colorString)
        {
            try
            {
                ColorConverter converter = new ColorConverter();
                return (Color)converter.ConvertFromString($"#{colorString}");
            }
            catch
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// Accepts what bool.TryParse accepts, such as "True" or "false"; anything else throws
        /// BooleanCouldNotBeConvertedException.
        /// </summary>
        public static bool GetBooleanFromString(string boolAsString)
        {
            if (!bool.TryParse(boolAsString, out bool result))
            {
                throw new BooleanCouldNotBeConvertedException(Resources.Helper_GetBooleanFromString_ErrInvalidType);
            }
            return result;
        }
    }
}
