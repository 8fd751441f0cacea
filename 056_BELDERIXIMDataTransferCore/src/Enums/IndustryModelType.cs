namespace BELDERIX.IM.Data.Transfer.Core.Enums
{
    /// <summary>
    /// Role of a database in a transfer.
    /// </summary>
    public enum IndustryModelType
    {
        Master = 1,
        Slave = 2,
        NotSet = -1,
        None = NotSet,
        // The names the sync plug-ins use: the master model, and the copy whose edits are
        // recorded and merged back.
        DwgDb = Master,
        EdDb = Slave,
        Belderix_Sync_Database = Slave
    }
}
