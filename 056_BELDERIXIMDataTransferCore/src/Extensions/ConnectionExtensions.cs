using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Transfer.Core.Enums;

namespace BELDERIX.IM.Data.Transfer.Core.Extensions
{
    public static class ConnectionExtensions
    {
        /// <summary>
        /// How the connection stores its data: a SQLite file, a server database, or none for no
        /// connection.
        /// </summary>
        public static ConnectionType GetConnectionType(this TBConnection connection)
        {
            switch (connection?.Identifier?.DatabaseType)
            {
                case null:
                    return ConnectionType.None;
                case "SQLite":
                    return ConnectionType.Sqlite;
                case "Oracle":
                case "PostgreSQL":
                    return ConnectionType.Database;
                default:
                    return ConnectionType.unsupported;
            }
        }
    }
}
