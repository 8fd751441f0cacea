// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Topics: the topics of a document
// (TBConnection.Topics).
namespace Autodesk.Map.IM.Data
{
    public class Topics : TopicCollection
    {
        internal Topics(TBConnection connection)
            : base(connection)
        {
        }
    }
}
