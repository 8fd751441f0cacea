// Stand-in for FDO's OSGeo.FDO.Commands.DataStore.ICreateDataStore: creates the provider's file.
namespace OSGeo.FDO.Commands.DataStore
{
    public interface ICreateDataStore : ICommand
    {
        Connections.IConnectionPropertyDictionary DataStoreProperties { get; }

        void Execute();
    }
}
