// Stand-in for the Industry Model's way from a connection to its open document
// (connection.GetDocument()) and to its stored settings (connection.GetSettings()).
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Forms
{
    public static class TBConnectionExtensions
    {
        /// <summary>The open document of the connection, or null (e.g. in a batch run).</summary>
        public static Document GetDocument(this TBConnection connection) => Document.Of(connection);

        /// <summary>The settings stored in the connection's database.</summary>
        public static Settings.SettingsBase GetSettings(this TBConnection connection) => new Settings.Database(connection);
    }
}
