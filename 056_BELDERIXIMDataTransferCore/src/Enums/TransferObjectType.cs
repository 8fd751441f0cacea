namespace BELDERIX.IM.Data.Transfer.Core.Enums
{
    /// <summary>
    /// Kind of change recorded for an object.
    /// </summary>
    public enum TransferObjectType
    {
        New = 1,
        Modified = 2,
        Deleted = 3
    }
}
