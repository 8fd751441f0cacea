// Stand-in for MapGuide's OSGeo.MapGuide.MgMeasure: how distances are measured. Callers pass none
// (null), so buffers are measured in the plane.
namespace OSGeo.MapGuide
{
    public abstract class MgMeasure
    {
    }
}
