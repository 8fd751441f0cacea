using System.Drawing;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.API.Forms
{
    /// <summary>
    /// An API button of a form, set up in one call: image, text, tool tip, enabled state and click
    /// handler. Disposing it detaches the click handler.
    /// </summary>
    public sealed class DefaultApiControlButton : IDisposable
    {
        private readonly EventHandler click;

        private DefaultApiControlButton(Button buttonControl, EventHandler click)
        {
            ButtonControl = buttonControl;
            this.click = click;
            ButtonControl.Click += click;
        }

        /// <summary>
        /// The form's button.
        /// </summary>
        public Button ButtonControl { get; }

        /// <summary>
        /// Sets up the form's API button of that name; null when the form has no such button.
        /// </summary>
        public static DefaultApiControlButton Create(string controlName, Image image, string text, string toolTip, bool enabled, Dialog dialog, EventHandler click)
        {
            if (dialog == null || !dialog.Controls.Contains(controlName) || !(dialog.Controls.ApiItem(controlName) is Button button))
            {
                return null;
            }
            button.Text = text ?? string.Empty;
            button.ToolTipText = toolTip ?? string.Empty;
            if (image != null)
            {
                button.Desktop.Image = image;
            }
            button.Enabled = enabled;
            return new DefaultApiControlButton(button, click);
        }

        public void Dispose()
        {
            ButtonControl.Click -= click;
        }
    }
}
