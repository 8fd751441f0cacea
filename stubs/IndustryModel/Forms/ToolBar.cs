// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.ToolBar: a tool bar of a document window.
namespace Autodesk.Map.IM.Forms
{
    public class ToolBar
    {
        public ToolBarButtons Buttons { get; } = new ToolBarButtons();
    }
}
