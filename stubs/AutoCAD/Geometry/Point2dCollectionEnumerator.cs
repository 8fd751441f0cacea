// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Point2dCollectionEnumerator: walks the points of
// a Point2dCollection, MoveNext before the first.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public class Point2dCollectionEnumerator
    {
        private readonly IList<Point2d> points;
        private int index = -1;

        internal Point2dCollectionEnumerator(IList<Point2d> points)
        {
            this.points = points;
        }

        public Point2d Current => points[index];

        public bool MoveNext() => ++index < points.Count;
    }
}
