/*
 * Signature for handlers told that a table is finished.
 */
namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public delegate void TableFinishedEventHandler(object sender, TableFinishedEventArgs e);
}
