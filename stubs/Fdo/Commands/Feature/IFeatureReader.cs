// Stand-in for FDO's OSGeo.FDO.Commands.Feature.IFeatureReader: what an insert answers (the stand-in's holds nothing to read).
namespace OSGeo.FDO.Commands.Feature
{
    public interface IFeatureReader : System.IDisposable
    {
    }
}
