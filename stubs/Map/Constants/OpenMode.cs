// Stand-in for Map 3D's Autodesk.Gis.Map.Constants.OpenMode: whether object data records are
// opened to be read or to be changed.
namespace Autodesk.Gis.Map.Constants
{
    public enum OpenMode
    {
        ForRead,
        ForWrite,
    }
}
