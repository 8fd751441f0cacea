/*
 * Opens the two kinds of connection the tools work on and writes file-based work back.
 * CreateDbSysConnection opens a system connection to a database, selects the user and loads the
 * meta tables. CreateFileConnection unpacks the SQLite database embedded in a DWG file to a
 * temporary file and opens a connection on it, keeping the DWG reader open. SaveSQLiteFile must
 * come after it: it closes the reader and packs the temporary file back into the same DWG. Dispose
 * only releases the reader.
 */
using Autodesk.IDM.Embedded;
using Autodesk.IDM.RealDWGEmbedded;
using Autodesk.Map.IM;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Sys;
using BELDERIX.IM.Data.Tools.Core.Logging;
using log4net;
using System;
using System.IO;

namespace BELDERIX.IM.Data.Tools.Core.Database
{
    public enum ConnectionType
    {
        Database,
        Filebased,
        unsupported,
        // The kinds of target the data tools name: a SQLite document is file based, a PostgreSQL
        // one a database; OPUS PostGIS is a database of its own kind.
        File = Filebased,
        /// <summary>
        /// File and Sqlite share value 1 with Filebased, and PostgreSQL shares 0 with Database, so
        /// these names cannot be told apart once stored; OPUSPostGIS follows unsupported at 3.
        /// </summary>
        Sqlite = Filebased,
        PostgreSQL = Database,
        OPUSPostGIS = 3
    }

    public enum WriteType
    {
        Insert = 0,
        Update = 1,
        // The import's kinds of write: a new feature is inserted, an existing one and a relation
        // set afterwards (UpdateTX) are updated.
        New = 2,
        Existing = 3,
        UpdateTX = 4,
    }

    public sealed class ConnectionController : IDisposable
    {
        /// <summary>
        /// Path of the unpacked SQLite copy; stays empty until CreateFileConnection finds an
        /// embedded database.
        /// </summary>
        private string tempSqliteFileName = String.Empty;

        private string dwgFileName;
        /// <summary>
        /// ID of the embedded database inside the DWG, used to write the copy back to the same
        /// entry.
        /// </summary>
        private string embeddedDwgFileDBid;
        private RealDWGFileReader reader;


        #region Connection
        /// <summary>
        /// Returns null on any failure after logging it, so callers must check the result.
        /// </summary>
        public SysConnection CreateDbSysConnection(ConnectionIdentifier sysConnectionIdentifier, string user, string password)
        {
            try
            {
                SysConnection sysConn = new SysConnection(sysConnectionIdentifier);

                sysConn.Open();

                sysConn.SetSelectedUser(user, password);

                sysConn.LoadMetaTables();

                return sysConn;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.ToString());
                return null;
            }
        }

        public TBConnection CreateFileConnection(string filename)
        {
            dwgFileName = filename;
            // Opens the DWG for reading and writing; the reader stays open in this field until
            // SaveSQLiteFile or Dispose.
            reader = new RealDWGFileReader(dwgFileName, FileAccess.ReadWrite);

            var schema = reader.ReadEmbeddedSchema();

            try
            {
                // If several embedded databases lack a URI, each is unpacked in turn and the last
                // one's file name and ID are kept.
                foreach (var database in schema.Databases)
                {
                    //Es wird keine referenzierte Datenbank unterstuetzt
                    if (database.Uri == null)
                    {
                        tempSqliteFileName = EmbeddedConstants.GetTempSqliteFileName(Path.GetFileNameWithoutExtension(filename));
                        embeddedDwgFileDBid = database.Id;
                        reader.ReadAndDecompressSqLiteDatabase(database.Id, tempSqliteFileName);
                    }
                }
            }
            catch
            {
                // Only failures while unpacking return null; errors opening the DWG or reading its
                // schema, before the try, propagate.
                return null;
            }



            ConnectionIdentifier.SQLite sqliteIdentifier = ConnectionIdentifier.Create<ConnectionIdentifier.SQLite>();
            sqliteIdentifier.FileName = tempSqliteFileName;

            // The connection works on the temporary copy, so changes reach the DWG only through
            // SaveSQLiteFile.
            TBConnection mobileSQLiteConnection = new TBConnection(sqliteIdentifier, new EmbeddedApplication(filename).ApplicationObject.Connection);
            mobileSQLiteConnection.Open();

            return mobileSQLiteConnection;
        }

        public void SaveSQLiteFile(Logger logger)
        {
            try
            {
                // The reader is closed first so that the writer can open the same DWG file.
                reader?.Dispose();
                reader = null;

                // Without a prior CreateFileConnection the file name is unset and nothing is
                // written; errors are logged, not thrown.
                if (!string.IsNullOrEmpty(this.dwgFileName))
                {
                    using (var writer = new RealDWGFileWriter(this.dwgFileName))
                    {
                        writer.CompressAndWriteSqLiteDatabase(embeddedDwgFileDBid, tempSqliteFileName);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.WriteError(ex.ToString());
            }
        }
        #endregion

        #region IDisposable Support

        private bool disposedValue = false; // Dient zur Erkennung redundanter Aufrufe.

        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;

                if (disposing)
                {
                    reader?.Dispose();
                    reader = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

    }
}
