// Stand-in for the Industry Model's Autodesk.Map.IM.ImageResources.Tiff.TiffFactory: the host's
// built-in icons. Their art cannot be had, so every icon is a blank 16x16 image (32x32 large).
using System.Drawing;

namespace Autodesk.Map.IM.ImageResources.Tiff
{
    public static class TiffFactory
    {
        public static Image GetImage(TiffNames name) => GetImage(name, true);

        public static Image GetImage(TiffNames name, bool small, bool themed = false) => new Bitmap(small ? 16 : 32, small ? 16 : 32);
    
        public static Image GetImage(TiffNames name, bool iconSize) => GetImage(name, iconSize, false);
}
}
