// Stand-in for the Industry Model's IFeatureItemFetcher: makes the typed wrapper of a feature.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public interface IFeatureItemFetcher
    {
        T GetFeatureItem<T>(Feature feature) where T : class;
    }
}
