// Stand-in for the Industry Model's IFeatureItem: a typed wrapper around one feature.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Modules.Common.API
{
    public interface IFeatureItem
    {
        Feature Feature { get; }

        long FID { get; }
    }
}
