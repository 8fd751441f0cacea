// Stand-in for the Industry Model's Point2D: a point of the plane.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public struct Point2D
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        /// <summary>The point that stands for none.</summary>
        public static Point2D Undefined => new Point2D(double.NaN, double.NaN);

        public double DistanceTo(Point2D other) => System.Math.Sqrt((other.X - X) * (other.X - X) + (other.Y - Y) * (other.Y - Y));

        public bool IsUndefined => double.IsNaN(X) || double.IsNaN(Y);
    }
}
