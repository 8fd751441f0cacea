// Stand-in for FDO's OSGeo.FDO.Connections.IConnectionPropertyDictionary: named connection (or data store) properties.
namespace OSGeo.FDO.Connections
{
    public interface IConnectionPropertyDictionary
    {
        void SetProperty(string name, string value);

        string GetProperty(string name);
    }
}
