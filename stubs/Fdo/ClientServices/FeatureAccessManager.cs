// Stand-in for FDO's OSGeo.FDO.ClientServices.FeatureAccessManager: hands out the connection manager.
namespace OSGeo.FDO.ClientServices
{
    public static class FeatureAccessManager
    {
        public static IConnectionManager GetConnectionManager() => new ConnectionManager();
    }
}
