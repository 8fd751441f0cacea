// Stand-in for the Industry Model's VectorOnPlane2D: a direction at a place of the plane.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class VectorOnPlane2D
    {
        public VectorOnPlane2D(Point2D location, double direction)
        {
            Location = location;
            Direction = direction;
        }

        public Point2D Location { get; }

        /// <summary>The direction, counter-clockwise from the x axis, in radians.</summary>
        public double Direction { get; }
    }
}
