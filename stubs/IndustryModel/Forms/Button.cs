// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Button: a button on a feature class form.
namespace Autodesk.Map.IM.Forms
{
    public class Button : DialogControls.Control
    {
        public Button(string name)
            : base(name)
        {
        }

        public string Text { get; set; } = string.Empty;

        public string ToolTipText { get; set; } = string.Empty;

        /// <summary>Where the button sits on the form.</summary>
        public System.Drawing.Point Location { get; set; }

        /// <summary>The button's control on the desktop form (its image).</summary>
        public Desktop.DesktopButton Desktop { get; } = new Desktop.DesktopButton();

        public event System.EventHandler Click;

        /// <summary>Clicks the button as the user does: a disabled button does nothing.</summary>
        public void PerformClick()
        {
            if (Enabled)
            {
                Click?.Invoke(this, System.EventArgs.Empty);
            }
        }
    }
}
