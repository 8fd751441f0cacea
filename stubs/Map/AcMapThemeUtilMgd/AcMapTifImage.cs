// Stand-in for Map 3D's AcMapThemeUtilMgd.AcMapTifImage: loads an icon of a resource file for the
// current theme. The stand-in's theme is the light one, so the "<name>_light" entry is read.
using System.Drawing;
using System.IO;
using System.Resources;

namespace AcMapThemeUtilMgd
{
    public static class AcMapTifImage
    {
        /// <summary>
        /// The image stored as bytes under "name_light" (or under the plain name), or null when the
        /// resource file holds neither.
        /// </summary>
        public static Image LoadFromResourceThemeAware(ResourceManager resourceManager, string imageName, Size? imageSize = null, bool findBestImage = true)
        {
            var data = resourceManager.GetObject(imageName + "_light") as byte[] ?? resourceManager.GetObject(imageName) as byte[];
            if (data == null)
            {
                return null;
            }
            using (var stream = new MemoryStream(data))
            using (var image = Image.FromStream(stream))
            {
                return imageSize.HasValue ? new Bitmap(image, imageSize.Value) : new Bitmap(image);
            }
        }
    }
}
