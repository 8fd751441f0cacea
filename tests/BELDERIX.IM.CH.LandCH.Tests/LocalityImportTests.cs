/*
 * Tests the locality import against a document that the constructor fills with a schema script and
 * a small set of LM_LO_* rows; each test then builds a separate SQLite import file in the temp
 * folder. OpenImportFile writes the file's tables from the same Columns template, with extra
 * ILI1_* columns, and returns a connection to it. The tests pass that connection to the
 * controller's LoadFeatures, then ImportFeatures, and check the change states, the written
 * attributes and the log. Dispose clears the SQLite pools before it deletes the file, so the
 * deletion runs after every test has closed its source.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.LandCH.DialogPlugIns;
using BELDERIX.IM.CH.LandCH.Import.Locality;
using BELDERIX.IM.CH.LandCH.Import.Locality.Enums;
using BELDERIX.IM.CH.LandCH.Import.Locality.Helpers;
using BELDERIX.IM.CH.LandCH.Import.Locality.Logger;
using BELDERIX.API.Core.Logging;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.CH.LandCH.Tests
{
    /// <summary>
    /// The locality import: the menu item of the host's navigation menu, and what its window does
    /// (the window is WPF): the import file (.idm) opened, and the controller given its logger, as the view model does; its LM_LO_*
    /// features matched with the document's, the chosen changes written.
    /// </summary>
    public class LocalityImportTests : System.IDisposable
    {
        /// <summary>
        /// A format string with one placeholder per table ({0} to {4}), placed at the end of each
        /// column list. The document fills all five with "", so LM_LO_LOCALITY_GROUP has four
        /// columns and takes the four-value INSERT below. The import file fills them with ILI1_*
        /// columns, which adds one or two trailing values to each of its rows.
        /// </summary>
        private const string Columns =
            "CREATE TABLE LM_LO_LOCALITY_GROUP (FID INTEGER PRIMARY KEY, TEXT TEXT, ID_LANGUAGE INTEGER, IS_EMPTY INTEGER{0});" +
            "CREATE TABLE LM_LO_LOCALITY (FID INTEGER PRIMARY KEY, GEOM POLYGON, ID_STATE INTEGER, CHANGING INTEGER, FID_LO_LOCALITY_GROUP INTEGER{1});" +
            "CREATE TABLE LM_LO_LOCALITY_NAME (FID INTEGER PRIMARY KEY, FID_LO_LOCALITY INTEGER, TEXT TEXT, ID_LANGUAGE INTEGER, SHORT_TEXT TEXT, INDEX_TEXT TEXT{2});" +
            "CREATE TABLE LM_LO_NPA6 (FID INTEGER PRIMARY KEY, GEOM POLYGON, ID_STATE INTEGER, CHANGING INTEGER, FID_LO_LOCALITY INTEGER, NPA INTEGER, ADDITIONAL_NUMBER INTEGER{3});" +
            "CREATE TABLE LM_LO_LOCALITY_NAME_TBL (FID INTEGER PRIMARY KEY, GEOM LABEL, FID_PARENT INTEGER, ORIENTATION INTEGER, HORIZONTAL_ALIGNMENT INTEGER, VERTICAL_ALIGNMENT INTEGER, " +
            "ID_FONTSIZE INTEGER, ID_TEXTSTYLE INTEGER, LABEL_DEF_ID INTEGER, LABEL_TEXT TEXT, PRE TEXT, SUF TEXT{4});";

        /// <summary>
        /// The two rings differ only in the x of two vertices (10 against 12). The document's rows
        /// use Area and the import file's locality and first NPA6 use MovedArea, so those rows are
        /// expected to show a geometry change.
        /// </summary>
        private const string Area = "POLYGON ((0 0, 10 0, 10 10, 0 0))";
        private const string MovedArea = "POLYGON ((0 0, 12 0, 12 10, 0 0))";

        /// <summary>
        /// Collects the host's messages; the menu test searches this text.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// A new GUID in the name gives each test instance its own file, so runs never share or
        /// reuse an import file.
        /// </summary>
        private readonly string importFile = Path.Combine(Path.GetTempPath(), "locality049-" + System.Guid.NewGuid().ToString("N") + ".idm");
        /// <summary>
        /// The tests read the logger's WarningsAndErrors to check which messages the import wrote.
        /// </summary>
        private readonly LogWrapper log = new LogWrapper(log4net.LogManager.GetLogger(typeof(LocalityImportTests)));

        public LocalityImportTests()
        {
            session = new HostSession(output);
            // Loads the assembly that holds the dialog plug-ins, so the host can find the locality
            // import menu item.
            session.LoadAssemblies(new[] { typeof(LmLoLocationNameTblDialogPlugIn).Assembly.Location });
            session.Start(null);
            using (var sql = new StreamReader(typeof(LandCHTests).Assembly.GetManifestResourceStream("LandCH049.sql")))
            {
                // Runs the whole schema script, embedded as the resource "LandCH049.sql" in the
                // assembly of LandCHTests, before the LM_LO_* tables are created.
                Sql(session.Document.Connection.Database, sql.ReadToEnd());
            }
            // The document holds two groups, but only Bern (FID 1) has a counterpart in the import
            // file; Thun (FID 2) is the one expected as Deleted.
            Sql(session.Document.Connection.Database, string.Format(Columns, "", "", "", "", "") +
                "INSERT INTO LM_LO_LOCALITY_GROUP VALUES (1, 'Bern', 1, 0), (2, 'Thun', 1, 0);" +
                "INSERT INTO LM_LO_LOCALITY VALUES (1, @area, 1, 0, 1);" +
                "INSERT INTO LM_LO_LOCALITY_NAME VALUES (1, 1, 'Bern', 1, 'BE', 'Bern');" +
                "INSERT INTO LM_LO_NPA6 VALUES (1, @area, 1, 0, 1, 3000, 0);" +
                "INSERT INTO LM_LO_LOCALITY_NAME_TBL VALUES (1, 'POINT (5 5)', 1, 0, 1, 1, 10, 1, 1300, 'Bern', NULL, NULL);", Area);
        }

        public void Dispose()
        {
            // Releases pooled SQLite connections so that none of them keeps the import file open
            // when it is deleted.
            SqliteConnection.ClearAllPools();
            File.Delete(importFile);
        }

        /// <summary>
        /// Both parameters are bound on every call, whether or not the SQL uses them.
        /// </summary>
        private static void Sql(SqliteConnection database, string sql, string area = null, string movedArea = null)
        {
            using (var command = database.CreateCommand())
            {
                command.CommandText = sql;
                // A null argument is sent as DBNull.Value, so an unused or missing area binds SQL
                // NULL.
                command.Parameters.AddWithValue("@area", (object)area ?? System.DBNull.Value);
                command.Parameters.AddWithValue("@moved", (object)movedArea ?? System.DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>The import file with the INTERLIS ids; the NPA6 table lacks the column given.</summary>
        private TBConnection OpenImportFile(string npa6Columns = ", ILI1_ID TEXT, ILI1_ID_REF_LO_LOCALITY TEXT")
        {
            // This connection is only for writing the file; it is disposed before the helper opens
            // the file again.
            using (var database = new SqliteConnection("Data Source=" + importFile))
            {
                database.Open();
                // Compared with the document, group 7 changes IS_EMPTY from 0 to 1, and locality 8
                // changes ID_STATE from 1 to 2 and its geometry. The name and label rows keep the
                // document's values. The 'g1', 'l1' and 'n1' ids tie the rows to each other.
                Sql(database, string.Format(Columns, ", ILI1_ID TEXT", ", ILI1_ID TEXT, ILI1_ID_REF_LOCALITY_GROUP TEXT", ", ILI1_ID TEXT, ILI1_ID_REF_LO_LOCALITY TEXT",
                        npa6Columns, ", ILI1_ID TEXT, ILI1_ID_LO_LOCALITY_NAME TEXT") +
                    "INSERT INTO LM_LO_LOCALITY_GROUP VALUES (7, 'Bern', 1, 1, 'g1');" +
                    "INSERT INTO LM_LO_LOCALITY VALUES (8, @moved, 2, 0, 7, 'l1', 'g1');" +
                    "INSERT INTO LM_LO_LOCALITY_NAME VALUES (9, 8, 'Bern', 1, 'BE', 'Bern', 'n1', 'l1');" +
                    "INSERT INTO LM_LO_LOCALITY_NAME_TBL VALUES (10, 'POINT (5 5)', 9, 0, 1, 1, 10, 1, 1300, 'Bern', NULL, NULL, 't1', 'n1');", Area, MovedArea);
                // The NPA6 rows carry nine values, which is seven base columns plus both ILI1
                // columns. With only ", ILI1_ID TEXT" the table has eight columns and this INSERT
                // would fail, so it is skipped.
                if (npa6Columns.Contains("ILI1_ID_REF_LO_LOCALITY"))
                {
                    Sql(database, "INSERT INTO LM_LO_NPA6 VALUES (11, @moved, 1, 0, 8, 3000, 0, 'p1', 'l1'), (12, @area, 1, 0, 8, 3001, 0, 'p2', 'l1');", Area, MovedArea);
                }
            }
            return SQLiteConnectionHelper.OpenSQLiteConnection(importFile);
        }

        /// <summary>
        /// Reads a feature class of the session's document, where the import writes its changes.
        /// </summary>
        private FeatureClass Target(string name) => session.Document.Connection.FeatureClasses[name];

        [Fact]
        public void TheMenuItemRefusesTheLiveJob()
        {
            // Execute is expected to return true even though the item refuses to open; the refusal
            // is only visible in the message.
            Assert.True(session.Execute("DOCMENU Navigation \"Redo/Locality Import Menu Name\""));

            Assert.Contains("Message \"gen Modul Name\": The job 1 Live holds the live data and cannot be edited.", output.ToString());
        }

        [Fact]
        public void TheImportMatchesTheFileWithTheDocumentAndWritesTheChanges()
        {
            // The same log object is later checked for warnings and errors.
            var controller = new LocalityImportController(session.Document.Connection, new CustomerFriendlyLogger(log, false));
            var importSource = OpenImportFile();

            // LoadFeatures matches the file's features with the document's; ImportFeatures then
            // writes them. The source is closed before Dispose deletes the file.
            var imports = controller.LoadFeatures(importSource);
            controller.ImportFeatures(imports);
            importSource.Close();

            // The key joins the class name and the matched document FID. ToDictionary throws on a
            // repeated key, so each document feature can appear only once.
            var states = imports.ToDictionary(i => i.FeatureClassName + " " + i.ExistingFeature.FID, i => i.ChangeState);
            Assert.Equal(new Dictionary<string, ChangeState>
            {
                ["LM_LO_NPA6 1"] = ChangeState.GeomChanged,
                ["LM_LO_LOCALITY_GROUP 1"] = ChangeState.AttributeChanged,
                ["LM_LO_LOCALITY_GROUP 2"] = ChangeState.Deleted,
                ["LM_LO_LOCALITY_NAME 1"] = ChangeState.NoChanges,
                ["LM_LO_LOCALITY 1"] = ChangeState.AttributeAndGeomChanged,
                ["LM_LO_LOCALITY_NAME_TBL 1"] = ChangeState.NoChanges,
            }, states);
            // Group 1 takes IS_EMPTY 1 from the file's group 7, while Deleted group 2 is still
            // readable and keeps 0.
            Assert.Equal(1, Target("LM_LO_LOCALITY_GROUP").GetFeature(1).Attributes["IS_EMPTY"].ValueLong);
            Assert.Equal(0, Target("LM_LO_LOCALITY_GROUP").GetFeature(2).Attributes["IS_EMPTY"].ValueLong);
            // Locality 1 takes ID_STATE 2 and MovedArea from the file's locality 8, which matches
            // its AttributeAndGeomChanged state.
            Assert.Equal(2, Target("LM_LO_LOCALITY").GetFeature(1).Attributes["ID_STATE"].ValueLong);
            Assert.Equal(MovedArea, Target("LM_LO_LOCALITY").GetFeature(1).Attributes["GEOM"].ValueString);
            Assert.Equal(MovedArea, Target("LM_LO_NPA6").GetFeature(1).Attributes["GEOM"].ValueString);
            Assert.Empty(log.WarningsAndErrors);
        }

        [Fact]
        public void AnImportFileWithoutAColumnTheImportReadsIsRefused()
        {
            var controller = new LocalityImportController(session.Document.Connection, new CustomerFriendlyLogger(log, false));
            // The NPA6 table gets ILI1_ID alone, without ILI1_ID_REF_LO_LOCALITY, so it holds no
            // rows.
            var importSource = OpenImportFile(", ILI1_ID TEXT");

            var imports = controller.LoadFeatures(importSource);
            importSource.Close();

            // A null result, not an exception, is how LoadFeatures reports the missing column. The
            // two messages are expected in this order.
            Assert.Null(imports);
            Assert.Equal(new[] { "Locality Import Attribute Not Found", "Locality Import Import Structur Issue" }, log.WarningsAndErrors);
        }
    }
}
