// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.ToolBarButton: a button of a document tool bar.
using System;

namespace Autodesk.Map.IM.Forms
{
    public class ToolBarButton
    {
        public event EventHandler Click;

        public string Text { get; internal set; }

        /// <summary>The name of the host image the button shows.</summary>
        public string ImageKey { get; internal set; }

        /// <summary>Clicks the button, as the user does.</summary>
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}
