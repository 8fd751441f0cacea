/*
 * Signature for handlers told that a table has been found.
 */
namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public delegate void TableFoundEventHandler(object sender, TableFoundEventArgs e);
}
