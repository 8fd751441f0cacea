/*
 * Helpers for optional dialog buttons: one toggles a button's enabled state, and two overloads
 * look a button up by name and wire its icon, optional tooltip and click handler.
 */
using System;
using System.Drawing;

using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.Wastewater.Extensions
{
    public static class ButtonExtensions
    {
        /// <summary>
        /// Despite its name, this sets Enabled, not visibility; a null button is ignored.
        /// </summary>
        public static void ChangeButtonVisibility(this Button button, bool enabled)
        {
            if (button != null)
                button.Enabled = enabled;
        }

        /// <summary>
        /// If the control exists, it replaces the passed-in button with the dialog's control and
        /// wires it; otherwise the argument comes back unchanged. Assigning to the parameter does
        /// not change the caller's variable, so callers must use the return value.
        /// </summary>
        public static Button InitializeButton(this Button button, Dialog dialog, String buttonName, Image image, EventHandler clickAction)
        {
            if (dialog.Controls.Contains(buttonName))
            {
                button = dialog.Controls.ApiItem(buttonName) as Button;
                button.Desktop.Image = image;
                button.Click += clickAction;
            }
            return button;
        }

        /// <summary>
        /// Same as the other overload, and also sets the tooltip text.
        /// </summary>
        public static Button InitializeButton(this Button button, Dialog dialog, String buttonName, string toolTip, Image image, EventHandler clickAction)
        {
            if (dialog.Controls.Contains(buttonName))
            {
                button = dialog.Controls.ApiItem(buttonName) as Button;
                button.Desktop.Image = image;
                button.ToolTipText = toolTip;
                button.Click += clickAction;
            }
            return button;
        }
    }
}
