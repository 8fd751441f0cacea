/*
 * Signature for handlers notified when an attribute value fails to parse.
 */
namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public delegate void AttributeParsingFailedEventHandler(object sender, AttributeParsingFailedEventArgs e);
}
