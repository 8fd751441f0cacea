// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.Application: the one running host
// with its open drawings.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }
}
