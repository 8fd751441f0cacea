// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.DocumentExtension: closing a drawing.
// The stand-in saves a drawing as a text listing of its model space entities (id, type, layer),
// one a line.
using System.IO;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class DocumentExtension
    {
        public static void CloseAndSave(Document document, string fileName)
        {
            using (var writer = new StreamWriter(fileName))
            {
                foreach (var entity in document.Database.ModelSpaceEntities())
                {
                    writer.WriteLine($"{entity.Id} {entity.GetType().Name} {entity.Layer}");
                }
            }
            CloseAndDiscard(document);
        }

        public static void CloseAndDiscard(Document document) => Application.DocumentManager.Remove(document);
    }
}
