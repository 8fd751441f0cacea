// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.ToolBarButton: a button of a form's or a
// document's tool bar.
using System;

namespace Autodesk.Map.IM.Forms
{
    public class ToolBarButton
    {
        public event EventHandler Click;

        public string Text { get; set; }

        public string ImageName { get; set; }

        /// <summary>The name of the host picture the button shows.</summary>
        public string PictureFile { get; set; }

        public bool Enabled { get; set; } = true;

        /// <summary>The name of the host image the button shows on a document tool bar.</summary>
        public string ImageKey { get; internal set; }

        /// <summary>Clicks the button, as the user does.</summary>
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}
