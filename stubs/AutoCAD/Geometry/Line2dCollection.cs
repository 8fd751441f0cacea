// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Line2dCollection: an ordered, growable list of Line2d values.
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Geometry
{
    public class Line2dCollection : Collection<Line2d>
    {
    }
}
