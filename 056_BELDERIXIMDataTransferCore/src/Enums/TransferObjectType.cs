namespace BELDERIX.IM.Data.Transfer.Core.Enums
{
    /// <summary>
    /// Kind of change recorded for an object.
    /// </summary>
    public enum TransferObjectType
    {
        New = 1,
        Modified = 2,
        Deleted = 3,
        // The names the sync plug-ins use for the same kinds.
        Add = New,
        Added = New,
        Update = Modified,
        Delete = Deleted
    }
}
