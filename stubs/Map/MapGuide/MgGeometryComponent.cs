// Stand-in for MapGuide's OSGeo.MapGuide.MgGeometryComponent: a part of a geometry (ring or curve
// segment) with its kind from MgGeometryComponentType.
namespace OSGeo.MapGuide
{
    public abstract class MgGeometryComponent
    {
        protected MgGeometryComponent(int componentType)
        {
            ComponentType = componentType;
        }

        public int ComponentType { get; }

        public int GetComponentType() => ComponentType;
    }
}
