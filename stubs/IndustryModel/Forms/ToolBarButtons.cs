// Stand-in for the Industry Model's buttons of a document tool bar.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms
{
    public class ToolBarButtons : List<ToolBarButton>
    {
        /// <summary>Adds the button with the host image of that name and its text.</summary>
        public void Add(ToolBarButton button, string imageKey, string text)
        {
            button.ImageKey = imageKey;
            button.Text = text;
            Add(button);
        }
    }
}
