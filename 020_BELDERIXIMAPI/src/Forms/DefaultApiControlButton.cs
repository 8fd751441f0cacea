using System;
using System.Drawing;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.API.Forms
{
    /// <summary>
    /// A button of a form's API control: its image, text, tool tip and click handler are set on the
    /// button the form holds under the control's name.
    /// </summary>
    public class DefaultApiControlButton : IDisposable
    {
        private EventHandler clickHandler;

        private DefaultApiControlButton(Button buttonControl)
        {
            ButtonControl = buttonControl;
        }

        /// <summary>The form's button, null when the form has no API control of that name.</summary>
        public Button ButtonControl { get; }

        public static DefaultApiControlButton Create(string controlName, Image image, string text, string toolTip, bool enabled, Dialog dialog, Action<object, EventArgs> click)
        {
            var button = dialog.Controls.ApiItem(controlName) as Button;
            if (button != null)
            {
                button.Desktop.Image = image;
                button.Text = text;
                button.ToolTipText = toolTip;
                button.Enabled = enabled;
            }

            var created = new DefaultApiControlButton(button);
            if (button != null)
            {
                created.clickHandler = (sender, e) => click(sender, e);
                button.Click += created.clickHandler;
            }
            return created;
        }

        /// <summary>Detaches the click handler from the button.</summary>
        public void Dispose()
        {
            if (ButtonControl != null && clickHandler != null)
            {
                ButtonControl.Click -= clickHandler;
            }
        }
    }
}
