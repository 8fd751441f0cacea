// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.DocumentCollectionExtension: closing
// all drawings (without saving).
namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class DocumentCollectionExtension
    {
        public static void CloseAll(DocumentCollection documents)
        {
            foreach (Document document in documents)
            {
                DocumentExtension.CloseAndDiscard(document);
            }
        }
    }
}
