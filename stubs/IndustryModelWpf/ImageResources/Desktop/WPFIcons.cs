// Stand-in for the Industry Model's Autodesk.Map.IM.ImageResources.Desktop.WPFIcons: the desktop's
// built-in icons for WPF windows. Their art cannot be had, so each is a blank 16x16 image.
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Autodesk.Map.IM.ImageResources.Desktop
{
    public static class WPFIcons
    {
        public static ImageSource GetIcon(IconNames name) =>
            BitmapSource.Create(16, 16, 96, 96, PixelFormats.Bgra32, null, new byte[16 * 16 * 4], 16 * 4);

        /// <summary>The icon of that name in that size (square).</summary>
        public static BitmapSource GetIcon(string name, int size) =>
            BitmapSource.Create(size, size, 96, 96, PixelFormats.Bgra32, null, new byte[size * size * 4], size * 4);
    }
}
