// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.OpenMode: how an object is opened.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1,
        ForNotify = 2,
    }
}
