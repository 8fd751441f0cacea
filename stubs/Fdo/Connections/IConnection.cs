// Stand-in for FDO's OSGeo.FDO.Connections.IConnection.
using System;

namespace OSGeo.FDO.Connections
{
    public interface IConnection : IDisposable
    {
        IConnectionInfo ConnectionInfo { get; }

        ConnectionState Open();

        void Close();

        Commands.ICommand CreateCommand(Commands.CommandType commandType);
    }
}
