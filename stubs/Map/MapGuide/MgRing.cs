// Stand-in for MapGuide's OSGeo.MapGuide.MgRing: a closed boundary of an area, read as its
// coordinates.
namespace OSGeo.MapGuide
{
    public abstract class MgRing : MgGeometryComponent
    {
        protected MgRing(int componentType)
            : base(componentType)
        {
        }

        public abstract MgCoordinateIterator GetCoordinates();
    }
}
