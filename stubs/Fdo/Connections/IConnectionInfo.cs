// Stand-in for FDO's OSGeo.FDO.Connections.IConnectionInfo.
namespace OSGeo.FDO.Connections
{
    public interface IConnectionInfo
    {
        IConnectionPropertyDictionary ConnectionProperties { get; }
    }
}
