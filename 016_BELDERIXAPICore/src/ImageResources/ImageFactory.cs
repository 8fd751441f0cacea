/*
 * Loads icon images that are stored as byte arrays in a resource set and decodes each one as a
 * multi-page bitmap whose pages hold different sizes. The GetImage overloads add a _dark or _light
 * suffix to the name, then either pick the page whose index equals the requested ImageSizes value
 * or pick a page from a fixed scale factor. A blank name, a missing resource or a missing page
 * returns the shared EmptyImage instead of null. Resource reads and decoding run under one lock.
 * The static constructor sets EmptyImage first and falls back to a blank 16x16 bitmap.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;

namespace BELDERIX.API.Core.ImageResources
{
    public class ImageFactory
    {
        private const int DEFAULTIMAGESIZE = 16;
        static readonly ResourceManager resourceManager = Properties.ImageNames.ResourceManager;
        /// <summary>
        /// Guards every resource lookup in ImageExists and every lookup and decode in
        /// LoadFromResource.
        /// </summary>
        private static readonly object imageLock = new object();

        public static Image EmptyImage { get; private set; }

        static ImageFactory()
        {
            // The Empty resource is looked up with no theme suffix, and because findBestImage is
            // true the size argument has no effect here.
            EmptyImage = LoadFromResource("Empty", true, ImageSizes.Image16);
            if (EmptyImage == null)
            {
                EmptyImage = new Bitmap(DEFAULTIMAGESIZE, DEFAULTIMAGESIZE);
            }
        }

        public static ResourceManager GetResourceManager()
        {
            return Properties.ImageNames.ResourceManager;
        }

        /// <summary>
        /// The name is checked as given, with no theme suffix, unlike GetImage.
        /// </summary>
        public static bool ImageExists(string imageName)
        {
            if (string.IsNullOrEmpty(imageName))
            {
                return false;
            }
            lock (imageLock)
            {
                try
                {
                    var imageObj = resourceManager.GetObject(imageName);

                    if (imageObj == null)
                    {
                        return false;
                    }

                    // Only a byte array counts as an image, so a resource of any other type, a
                    // missing name or an exception during lookup gives false.
                    if (imageObj is byte[] data)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        public static Image GetImage(ImageNames imageName, bool isDarkTheme = false)
        {
            return GetImage(imageName.ToString(), isDarkTheme);
        }

        public static Image GetImage(string imageName, bool isDarkTheme = false)
        {
            if (string.IsNullOrEmpty(imageName))
            {
                return EmptyImage;
            }

            // For example, name Save with isDarkTheme false looks up Save_light, and the page is
            // chosen by FindBestImage.
            var image = LoadFromResource((isDarkTheme ? $"{imageName}_dark" : $"{imageName}_light"));

            if (image != null)
            {
                return image;
            }

            return EmptyImage;
        }

        public static Image GetImage(ImageNames imageName, ImageSizes imageSize, bool isDarkTheme = false)
        {
            return GetImage(imageName.ToString(), imageSize, isDarkTheme);
        }

        public static Image GetImage(string imageName, ImageSizes imageSize, bool isDarkTheme = false)
        {
            if (string.IsNullOrEmpty(imageName))
            {
                return EmptyImage;
            }

            // Passing findBestImage as false means that only the exact page for imageSize is
            // accepted, so a file with too few pages falls back to EmptyImage.
            var image = LoadFromResource((isDarkTheme ? $"{imageName}_dark" : $"{imageName}_light"), false, imageSize);

            if (image != null)
            {
                return image;
            }

            return EmptyImage;
        }

        private static Image LoadFromResource(string imageName, bool findBestImage = true, ImageSizes imageSize = ImageSizes.Image16)
        {
            lock (imageLock)
            {
                // A null culture makes the resource manager use the current UI culture.
                if (resourceManager.GetObject(imageName, null) is byte[] data)
                {
                    // The stream and the decoded bitmap are disposed on return, which is why the
                    // finders hand back a Clone of the selected page.
                    using var byteStream = new MemoryStream(data);
                    using var tifImage = new Bitmap(byteStream);
                    if (!findBestImage)
                    {
                        return FindSpecificSize(tifImage, imageSize);
                    }
                    else
                    {
                        return FindBestImage(tifImage);
                    }
                }
            }
            return null;
        }



        private static Image? FindSpecificSize(Image? tifImage, ImageSizes imageSize)
        {
            if (tifImage == null)
            {
                return null;
            }

            // Pages are zero based: a three-page file gives maxIndex 2, so an imageSize value of 3
            // returns null.
            var maxIndex = tifImage.GetFrameCount(FrameDimension.Page) - 1;

            if (maxIndex < (int)imageSize)
            {
                return null;
            }
            try
            {
                // SelectActiveFrame returns 0 on success; any other result, or an exception, leads
                // to null.
                if (tifImage.SelectActiveFrame(FrameDimension.Page, (int)imageSize) == 0)
                {
                    return tifImage.Clone() as Image;
                }
            }
            catch { }

            return null;
        }

        private static Image? FindBestImage(Image? tifImage)
        {
            if (tifImage == null)
            {
                return null;
            }
            var maxIndex = tifImage.GetFrameCount(FrameDimension.Page) - 1;
            (var index, var useCorrection) = FindBestImageIndex();
            // Math.Min clamps the index to the last page, so a single-page file yields page 0.
            tifImage.SelectActiveFrame(FrameDimension.Page, Math.Min(index, maxIndex));
            return tifImage.Clone() as Image;
        }

        private static Tuple<int, bool> FindBestImageIndex()
        {
            // With scaleFactor set to 1, this returns index 0 with the flag true. The other
            // branches map 1.5 to index 1 and a factor of 2 or more to its truncated value, so 2.7
            // gives 2.
            var scaleFactor = 1d;

            if (scaleFactor < 2)
            {
                if (scaleFactor >= 1.5)
                {
                    return new Tuple<int, bool>(1, (1.5 == scaleFactor));
                }
                else
                {
                    return new Tuple<int, bool>(0, (1.0 == scaleFactor));
                }
            }
            else
            {
                return new Tuple<int, bool>((int)scaleFactor, true);
            } 
        }
    }
}
