// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.Core.Application: the host's core
// services, the same as ApplicationServices.Application here. Quitting closes every drawing.
namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => ApplicationServices.Application.DocumentManager;

        public static object GetSystemVariable(string name) => ApplicationServices.Application.GetSystemVariable(name);

        public static void Quit() => DocumentCollectionExtension.CloseAll(DocumentManager);
    }
}
