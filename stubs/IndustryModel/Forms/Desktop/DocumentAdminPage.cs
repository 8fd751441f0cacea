// Stand-in for the Industry Model's document administration page as the desktop forms name it
// (Autodesk.Map.IM.Forms.Desktop.DocumentAdminPage): the same page as Forms.DocumentAdminPage.
namespace Autodesk.Map.IM.Forms.Desktop
{
    public class DocumentAdminPage : Autodesk.Map.IM.Forms.DocumentAdminPage
    {
    }
}
