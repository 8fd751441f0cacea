// Stand-in for the Industry Model's desktop part of a menu item (Autodesk.Map.IM.Forms.MenuItem.Desktop):
// the name of its picture.
namespace Autodesk.Map.IM.Forms.Desktop
{
    public class DesktopMenuItem
    {
        public string PictureFile { get; set; }

        public System.Drawing.Image Image { get; set; }
    }
}
