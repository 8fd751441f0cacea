/*
 * Lists the scopes a document overview covers: total, document, workspace, users.
 */
namespace BELDERIX.IM.DORVIVIO.BOXtools.Functions
{
    public enum DocumentOverviewType
    {
        Total,
        Document,
        Workspace,
        Users
    }
}
