// Stand-in for the Industry Model's ToolBarButton: a button of a form's tool bar.
using System;

namespace Autodesk.Map.IM.Forms
{

    public class ToolBarButton
    {
        public event EventHandler Click;

        public string Text { get; set; }

        public string ImageName { get; set; }

        /// <summary>Clicks the button.</summary>
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}
