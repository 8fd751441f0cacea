// Stand-in for the Industry Model's Autodesk.Map.IM.SpaceGeometry.LineSegment3D: a segment of a line in
// space.
namespace Autodesk.Map.IM.SpaceGeometry
{
    public abstract class LineSegment3D
    {
        protected LineSegment3D(Point3D start, Point3D end)
        {
            Start = start;
            End = end;
        }

        public Point3D Start { get; }

        public Point3D End { get; }

        public virtual double CalculateLength() => Start.DistanceTo(End);
    }
}
