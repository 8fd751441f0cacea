/*
 * Measures a string's rendered pixel width in a given font with TextRenderer.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BELDERIX.IM.DORVIVIO.BOXtools.MultiConfigImport
{
    internal static class StringExtensions
    {
        internal static int WidthInPixel(this string text, Font font)
        {
            return TextRenderer.MeasureText(text, font).Width;
        }
    }
}
