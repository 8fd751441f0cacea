// Stand-in for the Industry Model's map logic (DocumentMapLogic): the map logic of a document (the link between its features
// and the map); MapLogicService makes one, TBConnection.GetMapLogic gives the one attached (none in the
// stand-in host).
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Map
{
    public class DocumentMapLogic
    {
        internal DocumentMapLogic(TBConnection connection)
        {
            Connection = connection;
        }

        public TBConnection Connection { get; }
    }

    public class MapLogicService
    {
        private static readonly MapLogicService Instance = new MapLogicService();

        public static MapLogicService GetInstance() => Instance;

        public DocumentMapLogic CreateMapLogic(object map, TBConnection connection) => new DocumentMapLogic(connection);
    }

    public static class MapLogicConnectionExtensions
    {
        public static DocumentMapLogic GetMapLogic(this TBConnection connection) => null;
    }
}
