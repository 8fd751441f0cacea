/*
 * Wraps a Map IM feature and exposes its feature class by name, id and object.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert
{
    public interface IFeatureAdapter
    {
        Feature InternalFeature { get; set; }
        string FeatureClassName { get; }
        long FeatureClassId { get; }
        FeatureClass InternalFeatureClass { get; }
    }
}
