/*
 * Tests the shared data-tool helpers: file-based commits in the transaction helper, the connection
 * controller and the feature class filter. The controller opens a SQLite database packed in a
 * drawing archive, writes it back and opens system connections. Fixtures are SQLite files in the
 * temp folder built from SQL text. Most tests open them through a host session and use the
 * connection's Database to run SQL and count rows directly. The drawing tests build a zip with an
 * embedded database entry and a referenced one. The controller extracts the database to a temp
 * file whose path EmbeddedConstants derives from the drawing's name.
 */
using System;
using System.IO;
using System.IO.Compression;
using Autodesk.IDM.Embedded;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Provider;
using Belderix.Host;
using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Core.Database;
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Core.Workflow;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.Data.Tools.Core.Tests
{
    public class DataToolsCoreTests
    {
        /// <summary>
        /// Each statement runs as its own command, and the connection closes before the path is
        /// returned.
        /// </summary>
        private static string NewSqliteFile(params string[] sql)
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite");
            using (var database = new SqliteConnection("Data Source=" + file))
            {
                database.Open();
                foreach (var statement in sql)
                {
                    Execute(database, statement);
                }
            }
            return file;
        }

        private static void Execute(SqliteConnection database, string sql)
        {
            using (var command = new SqliteCommand(sql, database))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The table name is concatenated into the SQL. SQLite returns COUNT(*) as a long.
        /// </summary>
        private static long Count(TBConnection connection, string table)
        {
            using (var command = new SqliteCommand("SELECT COUNT(*) FROM " + table, connection.Database))
            {
                return (long)command.ExecuteScalar();
            }
        }

        /// <summary>
        /// The session itself is dropped; only its document connection is kept.
        /// </summary>
        private static TBConnection OpenHostDocument(string file)
        {
            var session = new HostSession(new StringWriter());
            session.Start(file);
            return session.Document.Connection;
        }

        [Fact]
        public void FileBasedTransactionKeepsEachCommittedBatch()
        {
            var connection = OpenHostDocument(NewSqliteFile("CREATE TABLE WA_PIPE (FID INTEGER)"));

            using (var transaction = TransactionHelper.BeginTransaction(connection))
            {
                Execute(connection.Database, "INSERT INTO WA_PIPE VALUES (1)");
                // Row 1 is committed here while the transaction stays open for later statements.
                transaction.CommitOnlyFilebased();
                Execute(connection.Database, "INSERT INTO WA_PIPE VALUES (2)");
                // No batch holds more than 10000 calls, so this many calls commit row 2 as well.
                for (var i = 0; i <= 10000; i++)
                {
                    transaction.ConditionalCommitOnlyFilebased();
                }
                Execute(connection.Database, "INSERT INTO WA_PIPE VALUES (3)");
                // Rows 1 and 2 are already committed, so the rollback drops only row 3, leaving 2.
                transaction.Rollback();
            }
            Assert.Equal(2, Count(connection, "WA_PIPE"));
        }

        [Fact]
        public void ServerTransactionIgnoresTheFileBasedCommits()
        {
            // Created with the Oracle identifier, so the helper treats this connection as a server
            // one.
            var connection = new TBConnection(ConnectionIdentifier.Create<ConnectionIdentifier.Oracle>(), null);
            connection.Open();
            Execute(connection.Database, "CREATE TABLE WA_PIPE (FID INTEGER)");

            using (var transaction = TransactionHelper.BeginTransaction(connection))
            {
                Execute(connection.Database, "INSERT INTO WA_PIPE VALUES (1)");
                transaction.CommitOnlyFilebased();
                transaction.ConditionalCommitOnlyFilebased();
                transaction.Rollback();
            }
            // The file-based commits have no effect here, so the rollback also removes row 1 and
            // leaves 0.
            Assert.Equal(0, Count(connection, "WA_PIPE"));
        }

        private static string NewDrawing(string name, string sqliteFile)
        {
            var drawing = Path.Combine(Path.GetTempPath(), name + ".dwg");
            // Removes any earlier drawing, since ZipArchiveMode.Create fails on an existing file.
            File.Delete(drawing);
            using (var archive = ZipFile.Open(drawing, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(sqliteFile, "embedded/DB1");
                using (var writer = new StreamWriter(archive.CreateEntry("referenced/DB2").Open()))
                {
                    writer.Write("file:///srv/other.sqlite");
                }
            }
            return drawing;
        }

        [Fact]
        public void DrawingDatabaseIsEditedInATempFileAndWrittenBack()
        {
            var name = "h010_" + Path.GetRandomFileName();
            var drawing = NewDrawing(name, NewSqliteFile("CREATE TABLE WA_PIPE (FID INTEGER)", "INSERT INTO WA_PIPE VALUES (1)"));
            using (var logger = new Logger(WorkflowType.Import, "Data Tools", false))
            {
                using (var controller = new ConnectionController())
                {
                    // Extracts the embedded entry to a temp file and opens it as SQLite.
                    var connection = controller.CreateFileConnection(drawing);
                    Assert.Equal("SQLite", connection.Identifier.DatabaseType);
                    Execute(connection.Database, "INSERT INTO WA_PIPE VALUES (2)");
                    // Writes the changed temp database back into the drawing; the second
                    // controller below finds 2 rows, which proves it.
                    controller.SaveSQLiteFile(logger);
                    connection.Dispose();
                }

                // A database file that is gone cannot be written back: the save only logs the error.
                using (var controller = new ConnectionController())
                {
                    using (var connection = controller.CreateFileConnection(drawing))
                    {
                        Assert.Equal(2, Count(connection, "WA_PIPE"));
                    }
                    // Removes the temp database before the second save, so there is nothing to
                    // write back.
                    File.Delete(EmbeddedConstants.GetTempSqliteFileName(name));
                    controller.SaveSQLiteFile(logger);
                }
                // Disposed before the log file is read; the enclosing using disposes it again.
                logger.Dispose();
                Assert.Contains("ERROR  System.IO.FileNotFoundException", File.ReadAllText(logger.GetLogFilePath()));
            }
        }

        [Fact]
        public void FailedExtractionGivesNoConnection()
        {
            var name = "h010_" + Path.GetRandomFileName();
            var drawing = NewDrawing(name, NewSqliteFile("CREATE TABLE WA_PIPE (FID INTEGER)"));
            // The temp file cannot be written where a folder of its name stands.
            Directory.CreateDirectory(EmbeddedConstants.GetTempSqliteFileName(name));
            using (var controller = new ConnectionController())
            {
                // A failed extraction gives null, not an exception.
                Assert.Null(controller.CreateFileConnection(drawing));
            }
            // Removes the blocking folder so it cannot affect a later run with the same name.
            Directory.Delete(EmbeddedConstants.GetTempSqliteFileName(name));
        }

        [Fact]
        public void SystemConnectionOpensAnExistingDatabaseAndGivesNullOnFailure()
        {
            var identifier = ConnectionIdentifier.Create<ConnectionIdentifier.SQLite>();
            identifier.FileName = NewSqliteFile();
            var controller = new ConnectionController();
            Assert.NotNull(controller.CreateDbSysConnection(identifier, "admin", "secret"));

            identifier.FileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite");
            // A path with no file on disk gives null, not an exception.
            Assert.Null(controller.CreateDbSysConnection(identifier, "admin", "secret"));
        }

        [Fact]
        public void FilterRejectsEachExcludedKindOfClassAndNamesTheReason()
        {
            // Each excluded table trips exactly one rule. The dictionary marks WA_LOCKED
            // read-only, WA_MODEL has an ILI2_OID_MODEL column and WA_V_PIPE is a view.
            // WA_GEN_UP_L has class id 3, which the location definition below uses.
            var connection = OpenHostDocument(NewSqliteFile(
                "CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, READ_ONLY INTEGER)",
                "INSERT INTO TB_DICTIONARY VALUES (1, 'WA_PIPE', 0), (2, 'WA_LOCKED', 1), (3, 'WA_GEN_UP_L', 0), (4, 'WA_HOUSE_CONN', 0)",
                "CREATE TABLE WA_PIPE (FID INTEGER)",
                "CREATE TABLE WA_LOCKED (FID INTEGER)",
                "CREATE TABLE WA_GEN_UP_L (FID INTEGER)",
                "CREATE TABLE WA_MODEL (FID INTEGER, ILI2_OID_MODEL TEXT)",
                "CREATE TABLE WA_PIPE_CONN (FID INTEGER)",
                "CREATE TABLE WA_HOUSE_CONN (FID INTEGER)",
                "CREATE TABLE WA_NET_TSUR (FID INTEGER)",
                "CREATE TABLE WA_PIPE_TBL (FID INTEGER)",
                "CREATE VIEW WA_V_PIPE AS SELECT * FROM WA_PIPE"));
            // Line class id 3 is WA_GEN_UP_L. Ids 5, 6 and 7 match no dictionary row.
            connection.LocationDefs.Add(new LocationDef { LineFeatureClassID = 3, PointFeatureClassID = 5, PolygonFeatureClassID = 6, CollectionFeatureClassID = 7 });
            var classes = connection.FeatureClasses;
            var filter = new FeatureClassFilter
            {
                ExcludeModelFeatureClasses = true,
                ExcludeConnectionFeatureClasses = true,
                ExcludeTopologyFeatureClasses = true,
                ExcludeLabelFeatureClasses = true,
            };

            Assert.True(filter.Filter(classes["WA_PIPE"]));
            // WA_HOUSE_CONN passes while WA_PIPE_CONN is rejected as a connection class.
            Assert.True(filter.FilterWithMessage(classes["WA_HOUSE_CONN"]).Success);
            // A null class is rejected without throwing.
            Assert.False(filter.Filter(null));
            Assert.Equal("The feature class is no table.", filter.FilterWithMessage(classes["WA_V_PIPE"]).Data);
            Assert.Equal("The feature class is read-only.", filter.FilterWithMessage(classes["WA_LOCKED"]).Data);
            Assert.Equal("Model feature classes are excluded.", filter.FilterWithMessage(classes["WA_MODEL"]).Data);
            Assert.Equal("Connection feature classes are excluded.", filter.FilterWithMessage(classes["WA_PIPE_CONN"]).Data);
            Assert.Equal("Topology feature classes are excluded.", filter.FilterWithMessage(classes["WA_NET_TSUR"]).Data);
            Assert.Equal("Label feature classes are excluded.", filter.FilterWithMessage(classes["WA_PIPE_TBL"]).Data);
            Assert.Equal("Feature classes of location definitions are excluded.", filter.FilterWithMessage(classes["WA_GEN_UP_L"]).Data);
            // Filter gives the same verdict as FilterWithMessage, without the reason.
            Assert.False(filter.Filter(classes["WA_GEN_UP_L"]));

            // Connection classes count as topology too.
            filter.ExcludeConnectionFeatureClasses = false;
            // The class is still rejected because ExcludeTopologyFeatureClasses remains on.
            Assert.False(filter.Filter(classes["WA_PIPE_CONN"]));
        }
    }
}
