// Stand-in for the Industry Model's IGeometryFeatureItem: a feature item with a geometry.
namespace Autodesk.Map.IM.Modules.Common.API
{
    public interface IGeometryFeatureItem
    {
        Autodesk.Map.IM.Data.Feature Feature { get; }

        /// <summary>The feature that holds the geometry (the surface of a centroid), or null.</summary>
        Autodesk.Map.IM.Data.Feature GeomFeature { get; }
    }
}
