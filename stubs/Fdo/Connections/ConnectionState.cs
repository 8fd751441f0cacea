// Stand-in for FDO's OSGeo.FDO.Connections.ConnectionState.
namespace OSGeo.FDO.Connections
{
    public enum ConnectionState
    {
        ConnectionState_Busy,
        ConnectionState_Closed,
        ConnectionState_Open,
        ConnectionState_Pending,
    }
}
