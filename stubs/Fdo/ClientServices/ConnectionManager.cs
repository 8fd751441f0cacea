// Stand-in for FDO's connection manager: knows the file providers OSGeo.SDF (an SQLite file) and
// OSGeo.SHP (shape file sets in a folder); other providers raise OSGeo.FDO.Common.Exception.
namespace OSGeo.FDO.ClientServices
{
    internal class ConnectionManager : IConnectionManager
    {
        public Connections.IConnection CreateConnection(string providerName)
        {
            if (providerName == "OSGeo.SDF" || providerName == "OSGeo.SHP")
            {
                return new Connections.FileConnection(providerName);
            }
            throw new Common.Exception("Provider not registered: " + providerName);
        }
    }
}
