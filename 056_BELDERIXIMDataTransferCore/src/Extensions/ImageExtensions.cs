/*
 * Turns a System.Drawing image into a WPF image source by saving it as PNG into memory and
 * decoding that stream as a bitmap.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BELDERIX.IM.Data.Transfer.Core.Extensions
{
    public static class ImageExtensions
    {
        /// <summary>
        /// The image as a WPF image source, read from its PNG encoding.
        /// </summary>
        public static ImageSource ToImageSource(this Image image)
        {
            var stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            // Saving leaves the position at the end of the stream, so the decoder would find no
            // data unless the stream is rewound first.
            stream.Position = 0;
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            // OnLoad decodes every pixel during EndInit, so the bitmap does not need the stream
            // after that.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = stream;
            bitmap.EndInit();
            return bitmap;
        }
    }
}
