/*
 * Opens two kinds of IM connections: a system connection to a database under a chosen user, and a
 * working connection on a drawing's embedded SQLite database. For a drawing, CreateFileConnection
 * unpacks the embedded database to a temporary SQLite file and keeps the drawing reader open.
 * SaveSQLiteFile must run after that, because it releases the reader and then compresses the
 * temporary file back into the same drawing. Dispose releases the reader when no save has
 * happened.
 */
using Autodesk.IDM.Embedded;
using Autodesk.IDM.Embedded.Schema;
using Autodesk.IDM.RealDWGEmbedded;
using Autodesk.Map.IM;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Sys;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using System;
using System.IO;

namespace BELDERIX.IM.Data.Transfer.Core.Connection
{
    public sealed class ConnectionController : IDisposable
	{
        /// <summary>
        /// Set by CreateFileConnection and read by SaveSQLiteFile; while dwgFileName is null or
        /// empty, saving writes nothing back.
        /// </summary>
        private string dwgFileName;
        private string tempSqliteFileName = string.Empty;
        private string embeddedDwgFileDBid;
        private RealDWGFileReader reader;

        public SysConnection CreateDbSysConnection(ConnectionIdentifier sysConnectionIdentifier, string user, string password)
        {
            try
            {
                SysConnection sysConnection = new SysConnection(sysConnectionIdentifier);
                sysConnection.Open();
                sysConnection.SetSelectedUser(user, password);
                sysConnection.LoadMetaTables();
                return sysConnection;
            }
            catch (Exception e)
            {
                // Any failure while opening, selecting the user or loading the meta tables is only
                // logged, so the caller receives null instead of an exception and must check for
                // it.
                log4net.LogManager.GetLogger(GetType()).Error(e.Message);
                return null;
            }
        }

        public TBConnection CreateFileConnection(string filename)
        {
            dwgFileName = filename;
            RealDWGFileReader reader = new RealDWGFileReader(dwgFileName, FileAccess.ReadWrite);
            // Kept in the field so SaveSQLiteFile and Dispose can release the drawing before it is
            // written to or closed.
            this.reader = reader;
            EmbeddedDrawingFiles embeddedSchema = reader.ReadEmbeddedSchema();
            try
            {
                foreach (var db in embeddedSchema.Databases)
                {
                    // Only databases without a Uri are extracted from the drawing; if several
                    // qualify, the id and temporary file of the last one are what SaveSQLiteFile
                    // writes back.
                    if (db.Uri == null)
                    {
                        tempSqliteFileName = EmbeddedConstants.GetTempSqliteFileName(System.IO.Path.GetFileNameWithoutExtension(filename));
                        embeddedDwgFileDBid = db.Id;
                        reader.ReadAndDecompressSqLiteDatabase(db.Id, tempSqliteFileName);
                    }
                }
            }
            catch
            {
                // Any extraction failure yields null; the reader stays in the field, so Dispose
                // still releases it.
                return null;
            }

            var ci = ConnectionIdentifier.Create<ConnectionIdentifier.SQLite>();
            ci.FileName = tempSqliteFileName;
            var app = new EmbeddedApplication(filename);
            // The SQLite identifier points at the extracted temporary file, and the second
            // connection comes from an embedded application created for the drawing.
            var connection= new TBConnection(ci, app.ApplicationObject.Connection);
            connection.Open();
            return connection;
        }

        public void SaveSQLiteFile(Logger logger)
        {
            try
            {
                // The read-write reader is released before a writer opens the same drawing, and
                // the field is cleared so Dispose does not release it a second time.
                reader?.Dispose();
                reader = null;         
                if (!string.IsNullOrEmpty(dwgFileName))
                {
                    using (RealDWGFileWriter writer = new RealDWGFileWriter(dwgFileName))
                    {
                        writer.CompressAndWriteSqLiteDatabase(embeddedDwgFileDBid, tempSqliteFileName);
                    }
                }
            }
            catch(Exception e) 
            {
                logger.WriteError(e.Message);
                // The error is logged and then rethrown, so the caller still sees the failure.
                throw;
            }
        }
        
        private bool disposedValue;

        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    reader?.Dispose();
                    reader = null;                   
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
