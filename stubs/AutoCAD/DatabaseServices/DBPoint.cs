// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.DBPoint: a point entity.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBPoint : Entity
    {
        public DBPoint(Point3d position)
        {
            Position = position;
        }

        public Point3d Position { get; set; }

        public override Extents3d? Bounds => new Extents3d(Position, Position);
    }
}
