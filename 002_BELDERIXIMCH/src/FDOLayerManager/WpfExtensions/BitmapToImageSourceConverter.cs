/*
 * WPF value converter that turns a System.Drawing.Bitmap into a BitmapSource by copying its pixels
 * as 32-bit BGRA. It works one way only: ConvertBack returns null.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BELDERIX.IM.CH.FDOLayerManager.WpfExtensions
{
    public class BitmapToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Drawing.Bitmap bitmap = value as System.Drawing.Bitmap;

            // A null or non-Bitmap value throws instead of yielding an empty image.
            if (bitmap == null)
            {
                throw new ArgumentNullException("bitmap");
            }

            // prepare image, for the display
            var rect = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // Locking in Format32bppArgb has GDI+ convert the pixels; that format's byte order in
            // memory is B, G, R, A, which matches PixelFormats.Bgra32.
            var srcData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            try
            {
                // Four bytes per pixel: a 10 by 5 bitmap gives 200 bytes.
                var size = rect.Width * rect.Height * 4;

                //Create the BitmapSource.
                return BitmapSource.Create(
                    bitmap.Width, bitmap.Height,
                    bitmap.HorizontalResolution, bitmap.VerticalResolution,
                    PixelFormats.Bgra32, null,
                    srcData.Scan0, size,
                    srcData.Stride);
            }
            finally
            {
                bitmap.UnlockBits(srcData);
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

    }
}
