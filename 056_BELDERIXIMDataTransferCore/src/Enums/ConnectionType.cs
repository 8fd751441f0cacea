/*
 * Kinds of connection a transfer can use, including an unsupported marker.
 */
namespace BELDERIX.IM.Data.Transfer.Core.Enums
{
    public enum ConnectionType
    {
        Database,
        Filebased,
        unsupported,
        None,
        Sqlite,
        SystemConnection
    }
}
