// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
}
