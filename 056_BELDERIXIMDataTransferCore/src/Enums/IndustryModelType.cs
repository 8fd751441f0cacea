namespace BELDERIX.IM.Data.Transfer.Core.Enums
{
    /// <summary>
    /// Role of a database in a transfer.
    /// </summary>
    public enum IndustryModelType
    {
        Master = 1,
        Slave = 2,
        NotSet = -1
    }
}
