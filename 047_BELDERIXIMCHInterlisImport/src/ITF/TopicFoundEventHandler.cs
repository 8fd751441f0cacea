/*
 * Signature for handlers told that a topic has been found.
 */
namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public delegate void TopicFoundEventHandler(object sender, TopicFoundEventArgs e);
}
