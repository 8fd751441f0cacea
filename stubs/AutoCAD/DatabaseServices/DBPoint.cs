// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.DBPoint: a point entity.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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

        /// <summary>"x,y,z".</summary>
        internal override IEnumerable<string> GeometryWords() => new[] { string.Join(",", new[] { Position.X, Position.Y, Position.Z }.Select(v => v.ToString("R", CultureInfo.InvariantCulture))) };
    }
}
