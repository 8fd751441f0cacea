// Stand-in for the Industry Model's Autodesk.Map.IM.ImageResources.Desktop.ImageListProvider: an image
// list of the desktop's icons, one per IconNames name. Their art cannot be had, so every icon is blank.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.Map.IM.ImageResources.Desktop
{
    public static class ImageListProvider
    {
        /// <summary>The icons at that size (in pixels).</summary>
        public static ImageList GetImageList(int size)
        {
            var imageList = new ImageList { ImageSize = new Size(size, size) };
            foreach (IconNames name in Enum.GetValues(typeof(IconNames)))
            {
                imageList.Images.Add(name.ToString(), new Bitmap(size, size));
            }
            return imageList;
        }

        /// <summary>The index of the icon in the image lists.</summary>
        public static int GetImageIndex(IconNames name) => (int)name;

        /// <summary>The image list the document's toolbars share (16 pixels).</summary>
        public static ImageList Imagelist { get; } = GetImageList(16);
    }
}
