// Stand-in for the Industry Model's tool bars of a document window, one per kind.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms
{
    public class ToolBars
    {
        private readonly Dictionary<DocumentToolbarType, ToolBar> toolBars = new Dictionary<DocumentToolbarType, ToolBar>();

        public ToolBar Item(DocumentToolbarType type) => toolBars.TryGetValue(type, out var toolBar) ? toolBar : toolBars[type] = new ToolBar();
    }
}
