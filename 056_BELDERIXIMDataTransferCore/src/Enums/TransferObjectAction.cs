/*
 * Ways to handle one transferred object, including conflict and skip states.
 */
namespace BELDERIX.IM.Data.Transfer.Core.Enums
{
    public enum TransferObjectAction
    {
        UseSlave,
        UseMaster,
        Skip,
        NoConflict,
        Conflict,
        Ignore
    }
}
