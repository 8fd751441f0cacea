// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.ICsDescription: a coordinate system's
// description (the stand-in's Data.CoordinateSystem is one; two compare equal by their SRID).
namespace Autodesk.Map.IM.Graphic
{
    public interface ICsDescription
    {
    }
}
