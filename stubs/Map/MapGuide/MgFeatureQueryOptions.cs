// Stand-in for MapGuide's OSGeo.MapGuide.MgFeatureQueryOptions: what a feature query selects (the
// features its filter, an FDO expression, is true for; all when there is none).
namespace OSGeo.MapGuide
{
    public class MgFeatureQueryOptions
    {
        internal string Filter { get; private set; } = string.Empty;

        public void SetFilter(string filterText) => Filter = filterText ?? string.Empty;
    }
}
