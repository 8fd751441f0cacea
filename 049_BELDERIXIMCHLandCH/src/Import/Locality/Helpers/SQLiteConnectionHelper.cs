/*
 * Opens a TBConnection on the given SQLite file through an embedded application instance. Any
 * failure while creating or opening it returns null, so callers must test the result before use.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.LandCH.Import.Locality.Helpers
{
    internal static class SQLiteConnectionHelper
    {
        internal static TBConnection OpenSQLiteConnection(string sQLiteFileName)
        {
            TBConnection tbConnection;
            var connectionId = Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.Create<ConnectionIdentifier.SQLite>();
            connectionId.FileName = sQLiteFileName;

            try
            {
                Autodesk.Map.IM.EmbeddedApplication application = new Autodesk.Map.IM.EmbeddedApplication(sQLiteFileName);

                /// TB connection
                tbConnection = new TBConnection(connectionId, application.ApplicationObject.Connection);
                tbConnection.Open();
            }
            catch
            {
                // Every exception from the application or the connection is swallowed here, so the
                // caller cannot tell which step failed.
                return null;
            }

            return tbConnection;
        }
    }
}
