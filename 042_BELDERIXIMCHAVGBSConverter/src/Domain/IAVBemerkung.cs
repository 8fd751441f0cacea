/*
 * Contract for a remark: TID, BID and OPERATION, an Art index read and set through methods,
 * AndereArt and Bemerkung texts, and an IsPropertyDescription flag.
 */
namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    public interface IAVBemerkung
    {
        bool IsPropertyDescription { get; }

        string TID { get; set; }
        string BID { get; set; }
        string OPERATION { get; set; }
        int GetArtIndex();
        void SetArtIndex(int artIndex);
        string AndereArt { get; set; }
        string Bemerkung { get; set; }
    }
}
