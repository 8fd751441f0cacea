// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Desktop.DocumentOptionPage: the desktop's
// document option page; the host treats it as any Forms.DocumentOptionPage.
namespace Autodesk.Map.IM.Forms.Desktop
{
    public class DocumentOptionPage : Autodesk.Map.IM.Forms.DocumentOptionPage
    {
    }
}
