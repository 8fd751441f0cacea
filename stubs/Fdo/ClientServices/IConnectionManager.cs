// Stand-in for FDO's OSGeo.FDO.ClientServices.IConnectionManager: creates a provider's connection.
namespace OSGeo.FDO.ClientServices
{
    public interface IConnectionManager
    {
        Connections.IConnection CreateConnection(string providerName);
    }
}
