namespace BELDERIX.IM.Data.Transfer.Core.Enums
{
    /// <summary>
    /// Kind of transfer; only Import keeps target content and matches objects by key.
    /// </summary>
    public enum TransferType
    {
        Transfer,
        Merge,
        Sync,
        Import,
        Synchronize,
        // A transfer of the data alone, without the domains.
        Test
    }
}
