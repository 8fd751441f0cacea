/*
 * Minimal contract exposing settable TID, BID and OPERATION strings.
 */
namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    public interface IIdentification
    {
        string TID { get; set; }
        string BID { get; set; }
        string OPERATION { get; set; }
    }
}
