// Stand-in for MapGuide's OSGeo.MapGuide.MgCurveSegment: a piece of a curve string or curve ring,
// from where the piece before it ends.
namespace OSGeo.MapGuide
{
    public abstract class MgCurveSegment : MgGeometryComponent
    {
        protected MgCurveSegment(int componentType)
            : base(componentType)
        {
        }

        internal abstract MgCoordinate Start { get; }

        internal abstract MgCoordinate End { get; }
    }
}
