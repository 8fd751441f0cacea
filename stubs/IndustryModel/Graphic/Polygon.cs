// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Polygon: an area bounded by one ring.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Graphic
{
    public class Polygon : Geometry, IEnumerable<LinePoint>
    {
        public Polygon(IEnumerable<Point> ring)
        {
            Ring = ring.ToList();
        }

        public List<Point> Ring { get; }

        /// <summary>Whether the point lies inside the ring (even-odd rule).</summary>
        public bool Contains(Point point)
        {
            var inside = false;
            for (int i = 0, j = Ring.Count - 1; i < Ring.Count; j = i++)
            {
                if ((Ring[i].Y > point.Y) != (Ring[j].Y > point.Y)
                    && point.X < (Ring[j].X - Ring[i].X) * (point.Y - Ring[i].Y) / (Ring[j].Y - Ring[i].Y) + Ring[i].X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>The inner rings.</summary>
        public List<Polygon> Holes { get; } = new List<Polygon>();

        public int HolesCount => Holes.Count;

        public Polygon GetHoleAt(int index) => Holes[index];

        public Point StartPoint => Ring.FirstOrDefault();

        public Point EndPoint => Ring.LastOrDefault();

        /// <summary>Whether the ring ends where it starts.</summary>
        public bool IsClosed => Ring.Count > 2 && StartPoint.X == EndPoint.X && StartPoint.Y == EndPoint.Y && StartPoint.Z == EndPoint.Z;

        public override string ToWkt() =>
            $"POLYGON ({string.Join(", ", new[] { this }.Concat(Holes).Select(r => $"({Coordinates(r.Ring)})"))})";

        /// <summary>The outer ring's vertices as line points.</summary>
        public IEnumerator<LinePoint> GetEnumerator() => Ring.Select(LinePoint.Of).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
