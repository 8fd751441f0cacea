// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Solid: a filled area of three or four
// corners (filled as the triangles 1-2-3 and 2-3-4).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Solid : Entity
    {
        private readonly Point3d[] corners;

        public Solid(Point3d pointer1, Point3d pointer2, Point3d pointer3, Point3d pointer4)
        {
            corners = new[] { pointer1, pointer2, pointer3, pointer4 };
        }

        public override Extents3d? Bounds => Extents3d.Around(corners);
    }
}
