// Stand-in for the Industry Model's IGeometryFeatureItem: a feature item with a geometry.
namespace Autodesk.Map.IM.Modules.Common.API
{
    public interface IGeometryFeatureItem
    {
        Autodesk.Map.IM.Data.Feature Feature { get; }
    }
}
