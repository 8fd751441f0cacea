// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.DocumentExtension: closing a drawing.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class DocumentExtension
    {
        public static void CloseAndSave(Document document, string fileName)
        {
            document.Database.SaveAs(fileName, DwgVersion.Current);
            CloseAndDiscard(document);
        }

        /// <summary>
        /// This only takes the drawing out of the list, whereas AutoCAD also raises its close
        /// events.
        /// </summary>
        public static void CloseAndDiscard(Document document) => Application.DocumentManager.Remove(document);
    }
}
