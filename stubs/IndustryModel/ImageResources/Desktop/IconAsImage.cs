// Stand-in for the Industry Model's Autodesk.Map.IM.ImageResources.Desktop.IconAsImage: the desktop's
// icons as images. Their art cannot be had, so each is a blank 16x16 image.
using System.Drawing;

namespace Autodesk.Map.IM.ImageResources.Desktop
{
    public static class IconAsImage
    {
        private static Image Blank => new Bitmap(16, 16);

        public static Image Attribute => Blank;
        public static Image Attributes => Blank;
        public static Image Centroid => Blank;
        public static Image CloseAll => Blank;
        public static Image Collection => Blank;
        public static Image CompoundLineString => Blank;
        public static Image CompoundPolygon => Blank;
        public static Image CreateLabelFeature => Blank;
        public static Image DeleteFeature => Blank;
        public static Image Digitize => Blank;
        public static Image Empty => Blank;
        public static Image HighlightAll => Blank;
        public static Image HighlightFeature => Blank;
        public static Image Label => Blank;
        public static Image LineString => Blank;
        public static Image Point => Blank;
        public static Image Polygon => Blank;
        public static Image ProblemChecker => Blank;
        public static Image Refresh => Blank;
        public static Image SelectFeature => Blank;
        public static Image UnHighlightAll => Blank;
    }
}
