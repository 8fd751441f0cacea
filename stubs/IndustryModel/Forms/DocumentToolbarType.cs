// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DocumentToolbarType: the tool bars of a document window.
namespace Autodesk.Map.IM.Forms
{
    public enum DocumentToolbarType
    {
        FileAndView,
        Standard,
    }
}
