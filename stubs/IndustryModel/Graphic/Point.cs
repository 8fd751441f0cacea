// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Point: a point of the map.
namespace Autodesk.Map.IM.Graphic
{
    public class Point : Geometry
    {
        /// <summary>The point at the origin.</summary>
        public Point()
        {
        }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        /// <summary>The height; 0 for the 2D points the stand-in reads from WKT.</summary>
        public double Z { get; set; }

        /// <summary>Whether the other point lies within the tolerance of this one.</summary>
        public bool Tolerance2DEquals(Geometry other, double tolerance) =>
            other is Point point && System.Math.Sqrt((point.X - X) * (point.X - X) + (point.Y - Y) * (point.Y - Y)) <= tolerance;

        public override string ToWkt() => $"POINT ({Coordinates(new[] { this })})";
    }
}
