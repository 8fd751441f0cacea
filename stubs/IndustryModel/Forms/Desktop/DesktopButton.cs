// Stand-in for the desktop control of an Industry Model form button (Button.Desktop): its image and
// where the image sits.
using System.Drawing;

namespace Autodesk.Map.IM.Forms.Desktop
{
    public class DesktopButton
    {
        public Image Image { get; set; }

        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleCenter;
    }
}
