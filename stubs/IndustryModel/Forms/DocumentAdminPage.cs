// Stand-in for the Industry Model's DocumentAdminPage: an administration page of a document, a user control the host shows and saves.
namespace Autodesk.Map.IM.Forms.Desktop
{
    public class DocumentAdminPage : System.Windows.Forms.UserControl
    {
        public Autodesk.Map.IM.Forms.Document Document { get; set; }
    }
}
