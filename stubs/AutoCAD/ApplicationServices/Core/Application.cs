// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.Core.Application: the host's core
// services, the same as ApplicationServices.Application here. Quitting closes every drawing.
namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => ApplicationServices.Application.DocumentManager;

        public static object GetSystemVariable(string name) => ApplicationServices.Application.GetSystemVariable(name);

        public static event SystemVariableChangedEventHandler SystemVariableChanged
        {
            add => ApplicationServices.Application.SystemVariableChanged += value;
            remove => ApplicationServices.Application.SystemVariableChanged -= value;
        }

        public static event System.EventHandler Idle
        {
            add => ApplicationServices.Application.Idle += value;
            remove => ApplicationServices.Application.Idle -= value;
        }

        /// <summary>
        /// Unlike AutoCAD, which exits, this only discards every drawing unsaved, and the process
        /// keeps running.
        /// </summary>
        public static void Quit() => DocumentCollectionExtension.CloseAll(DocumentManager);
    }
}
