// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Extents3d: an axis-aligned box.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct Extents3d
    {
        public Extents3d(Point3d minPoint, Point3d maxPoint)
        {
            MinPoint = minPoint;
            MaxPoint = maxPoint;
        }

        public Point3d MinPoint { get; }

        public Point3d MaxPoint { get; }

        /// <summary>The box around the points, or null when there are none.</summary>
        internal static Extents3d? Around(IEnumerable<Point3d> points)
        {
            var list = points.ToList();
            if (list.Count == 0)
            {
                return null;
            }
            return new Extents3d(new Point3d(list.Min(p => p.X), list.Min(p => p.Y), list.Min(p => p.Z)),
                new Point3d(list.Max(p => p.X), list.Max(p => p.Y), list.Max(p => p.Z)));
        }

        /// <summary>The box's four corners at its lowest Z and the four at its highest.</summary>
        internal IEnumerable<Point3d> Corners()
        {
            foreach (var z in new[] { MinPoint.Z, MaxPoint.Z })
            {
                yield return new Point3d(MinPoint.X, MinPoint.Y, z);
                yield return new Point3d(MaxPoint.X, MinPoint.Y, z);
                yield return new Point3d(MaxPoint.X, MaxPoint.Y, z);
                yield return new Point3d(MinPoint.X, MaxPoint.Y, z);
            }
        }
    }
}
