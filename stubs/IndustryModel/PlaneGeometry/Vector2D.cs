// Stand-in for the Industry Model's Vector2D: a plane vector.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class Vector2D
    {
        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>The vector from one point to the other.</summary>
        public Vector2D(Point2D from, Point2D to)
            : this(to.X - from.X, to.Y - from.Y)
        {
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        /// <summary>The angle of the vector (radians, counter-clockwise from the x axis).</summary>
        public double Direction => System.Math.Atan2(Y, X);

        /// <summary>The unit vector in the direction of the angle (radians).</summary>
        public static Vector2D CreateNormalizedVector(double angle) => new Vector2D(System.Math.Cos(angle), System.Math.Sin(angle));

        /// <summary>Turns the vector by a quarter, clockwise.</summary>
        public void TurnByQuarterClockwise()
        {
            var x = X;
            X = Y;
            Y = -x;
        }

        /// <summary>The z of the cross product (positive when the other lies to the left).</summary>
        public double CrossProduct(Vector2D other) => X * other.Y - Y * other.X;
    }
}
