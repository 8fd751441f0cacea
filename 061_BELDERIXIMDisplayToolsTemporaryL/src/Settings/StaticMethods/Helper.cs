/*
 * Converts stored text into colours and booleans for the readers and the importer, with different
 * failure rules: a bad colour quietly becomes black, while a bad boolean throws.
 */
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Exceptions;
using System.Drawing;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.StaticMethods
{
	public static class Helper
	{
		public static Color GetColorFromString(string colorString)
		{
			try
			{
				var converter = new ColorConverter();
				// The text is expected as hex without '#'. Example: exported "FFFF0000" becomes
				// "#FFFF0000" and parses to opaque red.
				return (Color)converter.ConvertFromString($"#{colorString}");
			}
			catch
			{
				return System.Drawing.Color.Black;
			}
		}

		public static bool GetBooleanFromString(string boolAsString)
		{
			if (!bool.TryParse(boolAsString, out bool value))
			{
				// The typed exception lets callers such as SettingsReader.GetIsDefault catch
				// exactly this case.
				throw new BooleanCouldNotBeConvertedException(Properties.Resources.Helper_GetBooleanFromString_ErrInvalidType);
			}

			return value;
		}

	}
}
