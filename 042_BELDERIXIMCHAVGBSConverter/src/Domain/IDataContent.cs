/*
 * Contract for a data section with BID, KIND, TOPICS, start and end states and untyped Items, plus
 * a Copy method taking another IDataContent.
 */
namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    public interface IDataContent
    {
        string BID { get; set; }
        string ENDSTATE { get; set; }
        object[] Items { get; set; }
        string KIND { get; set; }
        string STARTSTATE { get; set; }
        string TOPICS { get; set; }

        void Copy(IDataContent sourceItems);
    }
}
