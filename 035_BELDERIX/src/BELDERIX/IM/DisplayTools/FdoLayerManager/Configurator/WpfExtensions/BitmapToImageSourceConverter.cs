/*
 * Turns a GDI+ Bitmap into a WPF BitmapSource for bindings by locking its pixels as 32-bit ARGB
 * and copying them in one call; the reverse direction yields null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Drawing.Imaging;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.WpfExtensions
{
    /// <summary>
    /// Converts a <see cref="Bitmap"/> to a <see cref="BitmapSource"/>
    /// </summary>
    public class BitmapToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var bitmap = value as Bitmap;
            if (bitmap == null)
            {
                // Any value that is not a Bitmap, null included, throws here.
                throw new ArgumentNullException("bitmap");
            }

            var bmpRect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // Locking as Format32bppArgb lays each pixel out as blue, green, red, alpha bytes,
            // which matches the Bgra32 format passed below.
            var bitmapData = bitmap.LockBits(bmpRect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            try
            {
                // For example, 10 x 5 pixels give 200 bytes.
                var byteCount = bmpRect.Width * bmpRect.Height * 4; // 4 -> 32bpp

                return BitmapSource.Create(
                    bitmap.Width, bitmap.Height,
                    bitmap.HorizontalResolution, bitmap.VerticalResolution,
                    PixelFormats.Bgra32, null,
                    bitmapData.Scan0, byteCount, bitmapData.Stride);
            }
            finally
            {
                // Runs whether or not Create throws, so the bitmap never stays locked.
                bitmap.UnlockBits(bitmapData);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
