// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Point3dCollection: an ordered, growable list of Point3d values.
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Geometry
{
    public class Point3dCollection : Collection<Point3d>
    {
    }
}
