/*
 * Converts a six-digit hex colour, with or without a leading '#', into a fully opaque ARGB number,
 * and returns null for any other input.
 */
namespace BELDERIX.IM.API.Functions;

public class ColorHelper
{
    public static long? GetColorLongValue(string hexValue)
    {
        if (string.IsNullOrEmpty(hexValue))
        {
            return null;
        }

        if (hexValue.StartsWith("#"))
        {
            hexValue = hexValue.Substring(1);
        }

        if (hexValue.Length != 6)
        {
            return null;
        }

        // Prepending FF sets full alpha, so "#1A2B3C" becomes FF1A2B3C, which is 4279905084.
        hexValue = "FF" + hexValue;
        try
        {
            var decValue = Convert.ToInt64(hexValue, 16);
            return decValue;
        }
        catch
        {
            // Non-hex digits, such as in "GG0000", make the conversion throw and end up here.
            return null;
        }
    }
}
