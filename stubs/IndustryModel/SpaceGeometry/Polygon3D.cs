// Stand-in for the Industry Model's Autodesk.Map.IM.SpaceGeometry.Polygon3D: a surface in space, by its
// outer ring.
namespace Autodesk.Map.IM.SpaceGeometry
{
    public class Polygon3D
    {
        public Polygon3D(Line3D outerRing)
        {
            OuterRing = outerRing;
        }

        public Line3D OuterRing { get; }

        /// <summary>The area of the (plane) ring in space, by the cross products of its vertices.</summary>
        public double CalculateArea()
        {
            double x = 0, y = 0, z = 0;
            foreach (var s in OuterRing)
            {
                x += s.Start.Y * s.End.Z - s.Start.Z * s.End.Y;
                y += s.Start.Z * s.End.X - s.Start.X * s.End.Z;
                z += s.Start.X * s.End.Y - s.Start.Y * s.End.X;
            }
            return System.Math.Sqrt(x * x + y * y + z * z) / 2;
        }
    }
}
