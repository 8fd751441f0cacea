// Stand-in for the Industry Model's Autodesk.Map.IM.ImageResources.Tiff.TiffImageListProvider: an image
// list of the host's built-in icons (blank, see TiffFactory), one per TiffNames name.
using System;
using System.Windows.Forms;

namespace Autodesk.Map.IM.ImageResources.Tiff
{
    public static class TiffImageListProvider
    {
        private static ImageList imageList;

        public static ImageList Imagelist
        {
            get
            {
                if (imageList == null)
                {
                    imageList = new ImageList();
                    foreach (TiffNames name in Enum.GetValues(typeof(TiffNames)))
                    {
                        imageList.Images.Add(name.ToString(), TiffFactory.GetImage(name, true));
                    }
                }
                return imageList;
            }
        }

        /// <summary>The index of the icon of that name; -1 when there is none.</summary>
        public static int GetImageIndex(string name) => Imagelist.Images.IndexOfKey(name);

        public static int GetImageIndex(TiffNames name) => GetImageIndex(name.ToString());
    }
}
