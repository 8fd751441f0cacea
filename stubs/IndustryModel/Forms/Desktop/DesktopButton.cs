// Stand-in for the desktop control of an Industry Model form button (Button.Desktop): its image and
// where the image sits.
using System.Drawing;

namespace Autodesk.Map.IM.Forms.Desktop
{
    public class DesktopButton
    {
        public Image Image { get; set; }

        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleCenter;
    
        private System.Windows.Forms.Button windowsButton;

        /// <summary>The button as a Windows Forms button (the host's desktop button is one); its image is the button's.</summary>
        public static explicit operator System.Windows.Forms.ButtonBase(DesktopButton button) =>
            button.windowsButton ?? (button.windowsButton = new ImageButton(button));

        private sealed class ImageButton : System.Windows.Forms.Button
        {
            private readonly DesktopButton owner;

            public ImageButton(DesktopButton owner)
            {
                this.owner = owner;
            }

            public new Image Image
            {
                get => owner.Image;
                set => owner.Image = value;
            }
        }
}
}
