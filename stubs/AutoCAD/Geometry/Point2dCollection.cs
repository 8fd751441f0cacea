// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Point2dCollection: an ordered, growable list of Point2d values.
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Geometry
{
    public class Point2dCollection : Collection<Point2d>
    {
        public new Point2dCollectionEnumerator GetEnumerator() => new Point2dCollectionEnumerator(Items);
    }
}
