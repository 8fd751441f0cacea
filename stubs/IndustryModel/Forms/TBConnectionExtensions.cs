// Stand-in for the Industry Model's way from a connection to its open document
// (connection.GetDocument()).
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Forms
{
    public static class TBConnectionExtensions
    {
        /// <summary>The open document of the connection, or null (e.g. in a batch run).</summary>
        public static Document GetDocument(this TBConnection connection) => Document.Of(connection);
    }
}
