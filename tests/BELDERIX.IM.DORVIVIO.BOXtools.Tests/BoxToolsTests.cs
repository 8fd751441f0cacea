/*
 * Exercises the BOXtools jobs through a HostSession whose printed output lands in a StringWriter.
 * The constructor builds the document's SQLite schema: the LS area topology tables, WA_VALVE,
 * TB_TOPOLOGY with an LS and a WA entry, and one TB_DATAMODEL row. Tests start batches by command
 * text, call controllers and helpers directly, or open option pages and click their controls, then
 * check the log file, the captured output, database rows or written files. Tests that need the
 * application's system database create it in another temporary SQLite file through
 * OpenSystemDatabase and assign it to session.Application.Connection before any page opens.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Config;
using BELDERIX.IM.DORVIVIO.BOXtools.Batch;
using BELDERIX.IM.DORVIVIO.BOXtools.DocumentOverview;
using BELDERIX.IM.DORVIVIO.BOXtools.DocumentPlugins;
using BELDERIX.IM.DORVIVIO.BOXtools.MultiConfigImport;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Controller;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRowsOverview;
using BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview;
using Belderix.Host;
using log4net;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.DORVIVIO.BOXtools.Tests
{
    /// <summary>
    /// The BOXtools jobs started from the host on a document with an area topology LS (its classes
    /// present), a logical topology WA (its class missing) and a feature class with two reference
    /// rows. The licence server refuses, so the tests of licensed jobs begin past the check.
    /// </summary>
    public class BoxToolsTests : IDisposable
    {
        /// <summary>
        /// Collects everything the host session prints, such as messages, clicks and tree listings;
        /// assertions search it with Contains, so they depend on its exact wording and indentation.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// GetTempFileName creates an empty file at once; it serves as batch log, as reference row
        /// export and import file, and as data check or report input, and Dispose deletes it.
        /// </summary>
        private readonly string file = Path.GetTempFileName();

        public BoxToolsTests()
        {
            // The session must exist before the schema is created, because Sql runs against
            // session.Document's connection.
            session = new HostSession(output);
            // Loads the BOXtools assembly, found through TopologyStarterBatch's type, into the
            // host before Start runs.
            session.LoadAssemblies(new[] { typeof(TopologyStarterBatch).Assembly.Location });
            session.Start(null);
            // WA lists only WA_PIPE, which no statement creates, so starting WA fails with a
            // missing class; the TB_DATAMODEL row is what the module check in the reference row
            // import finds present.
            Sql(@"CREATE TABLE LS_CENTROID (FID INTEGER PRIMARY KEY, GEOM POINT);
                  CREATE TABLE LS_EDGE (FID INTEGER PRIMARY KEY, GEOM LINE);
                  CREATE TABLE LS_LINE (FID INTEGER PRIMARY KEY, GEOM LINE);
                  CREATE TABLE WA_VALVE (FID INTEGER PRIMARY KEY, GEOM POINT, TYPE TEXT, DIAMETER INTEGER);
                  CREATE TABLE TB_TOPOLOGY (ID INTEGER, NAME TEXT, TYPE TEXT, F_CLASSES TEXT);
                  CREATE TABLE TB_DATAMODEL (COMPANY INTEGER, CODE INTEGER, SUBCODE INTEGER, VERSION TEXT);
                  INSERT INTO TB_TOPOLOGY VALUES (1, 'LS', 'AREA', 'LS_CENTROID,LS_CENTROID_MAP,LS_EDGE,LS_LINE'), (2, 'WA', 'LOGICAL', 'WA_PIPE');
                  INSERT INTO TB_DATAMODEL VALUES (84, 17, 40, '1.0.0');");
        }

        /// <summary>
        /// Stops the session before the connection it used is disposed, then removes the shared
        /// temporary file.
        /// </summary>
        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
            File.Delete(file);
        }

        /// <summary>
        /// Reads session.Document anew on each access rather than keeping its own reference.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// The constructor passes several semicolon-separated statements in one string through this
        /// single non-query command.
        /// </summary>
        private void Sql(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds a reference row on WA_VALVE owned by the administrator; Create runs before the TYPE
        /// attribute is added, and Update afterwards stores the row with that attribute.
        /// </summary>
        private ReferenceRow AddReferenceRow(string name, bool isPublic, string type)
        {
            var valves = Connection.FeatureClasses["WA_VALVE"];
            var row = new ReferenceRow(valves) { Name = name, IsPublic = isPublic, UserId = Autodesk.Map.IM.Data.Sys.Users.AdministratorId.ToString() };
            row.Create();
            row.ReferenceAttributes.Add(new Autodesk.Map.IM.Data.Attribute(valves.Attributes["TYPE"]) { Value = type });
            row.Update();
            return row;
        }

        [Fact]
        public void TopologyStarterBatchStartsTheNamedTopologiesAndLogsEachResult()
        {
            // The names are given as "ls,WA", and the log below still reports LS, so the lowercase
            // name reaches the LS topology.
            session.Execute($"BATCH {typeof(TopologyStarterBatch).FullName} TopologyNames=ls,WA LogFile={file}");

            var log = File.ReadAllText(file);
            // Log lines start with the level name padded to a fixed width, then the message text.
            Assert.Contains("INFO    Topologie erstellt/angepasst für LS", log);
            Assert.Contains("ERROR   Topologie erstellt/angepasst für WA", log);
            // The WA failure carries the reason, the missing WA_PIPE class, in the log.
            Assert.Contains("feature class WA_PIPE does not exist", log);
            Assert.True(Connection.Topologies["LS"].IsInitialized);
            // One failing topology does not stop the batch: LS is initialized while WA is not.
            Assert.False(Connection.Topologies["WA"].IsInitialized);
        }

        [Fact]
        public void ReferenceRowsExportWritesThePublicRowsAndImportCreatesThemAgain()
        {
            // One public and one private row, so the export's choice of rows can be seen
            // afterwards.
            AddReferenceRow("Standard", true, "Schieber");
            AddReferenceRow("Private", false, "Hydrant");
            var controller = new ReferenceRowsController(Connection, LogManager.GetLogger(GetType()));

            Assert.True(controller.Export(file));
            // The first boolean governs whether existing rows may be overwritten, as the overwrite
            // test shows.
            Assert.True(controller.Import(file, false, true));

            // After this import only the exported public row remains; the private row, never
            // written to the file, is gone too, so with these arguments the import does not merely
            // add rows.
            var rows = Connection.ReferenceRows[Connection.FeatureClasses["WA_VALVE"]];
            Assert.Equal("Standard", rows.Single().Name);
            Assert.Equal("Schieber", rows.Single().ReferenceAttributes["TYPE"].ValueString);
        }

        [Fact]
        public void ReferenceRowsImportRefusesAFileOfAModuleTheDocumentLacks()
        {
            AddReferenceRow("Standard", true, "Schieber");
            var controller = new ReferenceRowsController(Connection, LogManager.GetLogger(GetType()));
            Assert.True(controller.Export(file));
            // Emptying TB_DATAMODEL removes the data model row that was present at export time,
            // which makes the import refuse the file.
            Sql("DELETE FROM TB_DATAMODEL");

            Assert.False(controller.Import(file, true, true));
            // A refused import leaves the existing row in place.
            Assert.Single(Connection.ReferenceRows[Connection.FeatureClasses["WA_VALVE"]]);
        }
    
        [Fact]
        public void ReferenceRowsImportKeepsAnExistingRowUnlessItMayOverwriteIt()
        {
            AddReferenceRow("Standard", true, "Schieber");
            var controller = new ReferenceRowsController(Connection, LogManager.GetLogger(GetType()));
            Assert.True(controller.Export(file));
            var valves = Connection.FeatureClasses["WA_VALVE"];
            // Gives the existing row a value that differs from the exported one, so the next
            // imports show whether they replace it.
            Connection.ReferenceRows[valves].Single().ReferenceAttributes["TYPE"].Value = "Hydrant";

            // With false as the first boolean, the differing existing row keeps its value.
            Assert.True(controller.Import(file, false, false));
            Assert.Equal("Hydrant", Connection.ReferenceRows[valves].Single().ReferenceAttributes["TYPE"].ValueString);

            // With true, the exported value Schieber replaces Hydrant.
            Assert.True(controller.Import(file, true, false));
            Assert.Equal("Schieber", Connection.ReferenceRows[valves].Single().ReferenceAttributes["TYPE"].ValueString);
        }

        [Fact]
        public void ReferenceRowsImportKeepsAnExistingRowThatNoUserCanOwnAgain()
        {
            // A document whose system database knows neither the row's owner nor the administrator.
            var identifier = new Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.SQLite { FileName = Path.GetTempFileName() };
            // A separate system connection on its own temporary file, so this document's users are
            // unrelated to the session's.
            var system = new Autodesk.Map.IM.Data.Sys.SysConnection(identifier);
            system.Open();
            using (var connection = new TBConnection(identifier, system))
            {
                connection.Open();
                // TB_USER is created empty, so neither the random owner nor any administrator can
                // be found.
                new SqliteCommand("CREATE TABLE TB_USER (ID TEXT, NAME TEXT, ISADMIN INTEGER); CREATE TABLE WA_VALVE (FID INTEGER PRIMARY KEY, TYPE TEXT)", connection.Database).ExecuteNonQuery();
                var valves = connection.FeatureClasses["WA_VALVE"];
                // The owner is a fresh Guid that matches no user in TB_USER.
                var row = new ReferenceRow(valves) { Name = "Standard", IsPublic = true, UserId = Guid.NewGuid().ToString() };
                row.Create();
                row.ReferenceAttributes.Add(new Autodesk.Map.IM.Data.Attribute(valves.Attributes["TYPE"]) { Value = "Schieber" });
                var controller = new ReferenceRowsController(connection, LogManager.GetLogger(GetType()));
                Assert.True(controller.Export(file));

                // The result is not asserted; the test checks only that the existing row keeps its
                // value.
                controller.Import(file, true, false);

                Assert.Equal("Schieber", connection.ReferenceRows[valves].Single().ReferenceAttributes["TYPE"].ValueString);
            }
            // The connection was disposed by the using block; the system database and its file are
            // removed here.
            system.Database.Dispose();
            File.Delete(identifier.FileName);
        }

        [Fact]
        public void ReferenceRowsOverviewListsTheRowsByClassAndPublishesOneFromItsContextMenu()
        {
            // Starts as a private row, so makePublic is the action the context menu allows.
            var row = AddReferenceRow("Privat", false, "Schieber");
            using (var page = new DocOptPageReferenceRowsOverview { Document = session.Document })
            {
                // With no answers given, the page prints its tree: checkbox marker, then the class
                // or row name and, for rows, the owner in parentheses.
                session.UseDocumentAdminPage(page, new string[0]);
                Assert.Contains("[ ] WA_VALVE (WA_VALVE)", output.ToString());
                Assert.Contains("[ ] Privat (Administrator)", output.ToString());

                // Controls.Find with true searches all nested controls by name.
                var tree = page.Controls.Find("TreeViewReferenceRows", true).OfType<System.Windows.Forms.TreeView>().Single();
                // The first class node's first child is the row added above.
                var node = tree.Nodes[0].Nodes[0];
                // For a private row only makePublic is enabled.
                Assert.False(node.ContextMenuStrip.Items["makePrivate"].Enabled);
                node.ContextMenuStrip.Items["makePublic"].PerformClick();

                // The click changes the row object itself, and the menu then disables makePublic.
                Assert.True(row.IsPublic);
                Assert.False(node.ContextMenuStrip.Items["makePublic"].Enabled);
            }
        }
    
        [Fact]
        public void StartAllTopologiesInTopoExplorerRunsEveryTopologyAndReportsTheFailure()
        {
            // ProductInfo.CurrentlyRunning is shared static state; the finally block resets it to
            // CAD so that later tests run as CAD.
            ProductInfo.CurrentlyRunning = Product.TopoExplorer;
            try
            {
                session.DocumentPlugIns.Add(new AllTopologiesDocumentPlugIn { Document = session.Document });
                // Clicks document menu entry 4001 with the given caption through the host.
                session.Execute("DOCMENU 4001 \"Create or update topologies\"");
            }
            finally
            {
                ProductInfo.CurrentlyRunning = Product.CAD;
            }

            // LS is created even though WA fails; the failure surfaces as a message box titled
            // Create Topologies.
            Assert.True(Connection.Topologies["LS"].IsInitialized);
            Assert.Contains("Clicked Create or update topologies", output.ToString());
            Assert.Contains("Message \"Create Topologies\": There are errors in", output.ToString());
        }
    
        [Fact]
        public void DocumentOverviewShowsGroupsWithUsersAndProjectsAndExportsThemToExcel()
        {
            // The system database file is separate from the document and is deleted in finally.
            var sysFile = Path.GetTempFileName();
            // A .xlsx path next to the created temporary file; the export writes it.
            var excelFile = Path.GetTempFileName() + ".xlsx";
            try
            {
                using (var sys = new SqliteConnection("Data Source=" + sysFile))
                using (var command = sys.CreateCommand())
                {
                    sys.Open();
                    // meier is a non-admin member of group Wasser, and huber is an admin in no
                    // group; Wasser is linked to workspace Gemeinde, which holds document WA_DOC
                    // with an empty file name.
                    command.CommandText = @"CREATE TABLE TB_USER (ID TEXT, NAME TEXT, ISADMIN INTEGER);
                        CREATE TABLE TB_USERGROUP (ID TEXT, NAME TEXT);
                        CREATE TABLE TB_USERGROUP_USER (USERGROUP_ID TEXT, USER_ID TEXT);
                        CREATE TABLE TB_WORKSPACE (ID TEXT, NAME TEXT);
                        CREATE TABLE TB_DOCUMENTS (ID TEXT, NAME TEXT, FILENAME TEXT);
                        CREATE TABLE TB_WORKSPACE_DOCUMENT (WORKSPACE_ID TEXT, DOCUMENT_ID TEXT);
                        CREATE TABLE TB_USERGROUP_WORKSPACE (USERGROUP_ID TEXT, WORKSPACE_ID TEXT);
                        INSERT INTO TB_USER VALUES ('11111111-0000-0000-0000-000000000001', 'meier', 0), ('11111111-0000-0000-0000-000000000002', 'huber', 1);
                        INSERT INTO TB_USERGROUP VALUES ('22222222-0000-0000-0000-000000000001', 'Wasser');
                        INSERT INTO TB_USERGROUP_USER VALUES ('22222222-0000-0000-0000-000000000001', '11111111-0000-0000-0000-000000000001');
                        INSERT INTO TB_WORKSPACE VALUES ('33333333-0000-0000-0000-000000000001', 'Gemeinde');
                        INSERT INTO TB_DOCUMENTS VALUES ('44444444-0000-0000-0000-000000000001', 'WA_DOC', '');
                        INSERT INTO TB_WORKSPACE_DOCUMENT VALUES ('33333333-0000-0000-0000-000000000001', '44444444-0000-0000-0000-000000000001');
                        INSERT INTO TB_USERGROUP_WORKSPACE VALUES ('22222222-0000-0000-0000-000000000001', '33333333-0000-0000-0000-000000000001');";
                    command.ExecuteNonQuery();
                }
                var sysConnection = new Autodesk.Map.IM.Data.Sys.SysConnection(new Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.SQLite { FileName = sysFile });
                sysConnection.Open();
                // The page reads users, groups and projects through the application's connection,
                // so it must be set before the page opens.
                session.Application.Connection = sysConnection;
                using (var page = new AppOptPageDocumentOverview { Application = session.Application })
                {
                    // The answers name the export button and then the target path.
                    session.UseApplicationOptionPage(page, new[] { "ExportExcelButton", excelFile });
                }
                sysConnection.Database.Dispose();

                // The printed tree shows nesting by indentation: four spaces for a user under its
                // group, six for a document under its workspace.
                Assert.Contains("    meier", output.ToString());
                Assert.Contains("      WA_DOC", output.ToString());
                // The workbook is read as plain text, with cells separated by tabs.
                var workbook = File.ReadAllText(excelFile);
                Assert.Contains("[Select User Groups:]", workbook);
                Assert.Contains("Wasser\tmeier", workbook);
                Assert.Contains("Gemeinde\tWA_DOC", workbook);
            }
            finally
            {
                File.Delete(sysFile);
                File.Delete(excelFile);
            }
        }

        /// <summary>
        /// Rows with USER_ID 'ALL' are the standard values. meier deviates in two keys and has one
        /// extra key; huber's settings equal the standard but are stored under a lowercase b, while
        /// TB_USER has an uppercase B.
        /// </summary>
        private const string SettingsSql = @"CREATE TABLE TB_USER (ID TEXT, NAME TEXT, ISADMIN INTEGER);
            CREATE TABLE TB_SETTINGS (USER_ID TEXT, ITEMTHEMA TEXT, ITEMKEY TEXT, ITEMVALUE TEXT);
            INSERT INTO TB_USER VALUES ('11111111-0000-0000-0000-00000000000A', 'meier', 0), ('11111111-0000-0000-0000-00000000000B', 'huber', 0);
            INSERT INTO TB_SETTINGS VALUES ('ALL', 'DISPLAYMODEL', 'REPOSITORYPATH', '/srv/repo'), ('ALL', 'COGOOPTIONS', 'PRECISION', '0.01'),
              ('11111111-0000-0000-0000-00000000000A', 'DISPLAYMODEL', 'REPOSITORYPATH', '/home/meier'), ('11111111-0000-0000-0000-00000000000A', 'COGOOPTIONS', 'PRECISION', '0.05'),
              ('11111111-0000-0000-0000-00000000000A', 'COGOOPTIONS', 'RIGHTANGLECOURSE', '100'),
              ('11111111-0000-0000-0000-00000000000b', 'DISPLAYMODEL', 'REPOSITORYPATH', '/srv/repo'), ('11111111-0000-0000-0000-00000000000b', 'COGOOPTIONS', 'PRECISION', '0.01');";

        /// <summary>The application's system database, made by the SQL and signed in.</summary>
        private Autodesk.Map.IM.Data.Sys.SysConnection OpenSystemDatabase(string sysFile, string sql, string projectFile = null)
        {
            // Creates the schema and any seed rows before the host connection opens the same file.
            using (var sys = new SqliteConnection("Data Source=" + sysFile))
            using (var command = sys.CreateCommand())
            {
                sys.Open();
                command.CommandText = sql;
                // Only SQL that refers to @projectFile needs the parameter, so it is bound only
                // when a path is given.
                if (projectFile != null)
                {
                    command.Parameters.AddWithValue("@projectFile", projectFile);
                }
                command.ExecuteNonQuery();
            }
            var sysConnection = new Autodesk.Map.IM.Data.Sys.SysConnection(new Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.SQLite { FileName = sysFile });
            sysConnection.Open();
            // Selects the user TBSYS, passing null as the second argument, before the connection
            // is handed to the application.
            sysConnection.SetSelectedUser("TBSYS", null);
            session.Application.Connection = sysConnection;
            return sysConnection;
        }

        [Fact]
        public void SettingsOverviewShowsEachUsersSettingsAndExportsThemToExcel()
        {
            var sysFile = Path.GetTempFileName();
            var excelFile = Path.GetTempFileName() + ".xlsx";
            try
            {
                var sysConnection = OpenSystemDatabase(sysFile, SettingsSql);
                using (var page = new AppOptPageSettingsOverview { Application = session.Application })
                {
                    session.UseApplicationOptionPage(page, new[] { "ExportExcelButton", excelFile });
                }
                sysConnection.Database.Dispose();

                // Removing \r makes the match independent of the newline form; meier's own values
                // appear under their section headings.
                Assert.Contains("  meier\n    Others\n      /home/meier\n    Construction Settings\n      Cogo precision: 0.05", output.ToString().Replace("\r", ""));
                Assert.Contains("      Right Angle Course COGO: 100", output.ToString());
                // A key with no row for the user is shown as "Setting not found".
                Assert.Contains("      Line Splitting Tolerance: Setting not found", output.ToString());
                var workbook = File.ReadAllText(excelFile);
                // huber is listed with the standard path despite the case difference between the
                // IDs.
                Assert.Contains("huber\t/srv/repo", workbook);
                Assert.Contains("meier: Define precision\t0.05", workbook);
            }
            finally
            {
                File.Delete(sysFile);
                File.Delete(excelFile);
            }
        }

        [Fact]
        public void SettingsTransferGivesTheCheckedUsersTheStandardSettings()
        {
            var sysFile = Path.GetTempFileName();
            try
            {
                var sysConnection = OpenSystemDatabase(sysFile, SettingsSql);
                using (var page = new AppOptPageSettingsOverview { Application = session.Application })
                {
                    session.UseApplicationOptionPage(page, new string[0]);
                    var tabs = page.Controls.Find("UserSettingsTab", true).OfType<System.Windows.Forms.TabControl>().Single();
                    // Switches to the fourth tab before the user trees are used.
                    tabs.SelectedIndex = 3;
                    var users = page.Controls.Find("NonStandardUsersTreeView", true).OfType<System.Windows.Forms.TreeView>().Single();
                    Assert.Equal("Standard data set for Master Data User", page.Controls.Find("StandardUserTreeView", true).OfType<System.Windows.Forms.TreeView>().Single().Nodes[0].Text);
                    // Checks every user and its first setting; the assertion below shows that
                    // huber's setting does not stay checked.
                    foreach (System.Windows.Forms.TreeNode node in users.Nodes)
                    {
                        node.Checked = true;
                        node.Nodes[0].Checked = true;
                    }
                    // A setting of a user whose settings are the standard ones cannot be checked.
                    Assert.Equal(new[] { "huber False", "meier True" }, users.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text + " " + n.Nodes[0].Checked));
                    // Clicks transfer and answers Yes to the confirmation, whose text is asserted
                    // at the end.
                    session.UseApplicationOptionPage(page, new[] { "TransferButton", "Yes" });
                }
                // ORDER BY uses SQLite's binary collation, which sorts these ASCII IDs as the
                // ordinal ordering of the expected list does.
                using (var command = new SqliteCommand("SELECT USER_ID || ' ' || ITEMKEY || ' ' || ITEMVALUE FROM TB_SETTINGS WHERE USER_ID <> 'ALL' ORDER BY 1", sysConnection.Database))
                using (var reader = command.ExecuteReader())
                {
                    var rows = new System.Collections.Generic.List<string>();
                    while (reader.Read()) rows.Add(reader.GetString(0));
                    // meier's rows are replaced by the two standard rows, the extra
                    // RIGHTANGLECOURSE row is gone, and the ID is now stored in lowercase.
                    Assert.Equal(new[]
                    {
                        "11111111-0000-0000-0000-00000000000b PRECISION 0.01",
                        "11111111-0000-0000-0000-00000000000b REPOSITORYPATH /srv/repo",
                        "11111111-0000-0000-0000-00000000000a PRECISION 0.01",
                        "11111111-0000-0000-0000-00000000000a REPOSITORYPATH /srv/repo",
                    }.OrderBy(r => r, StringComparer.Ordinal), rows);
                }
                sysConnection.Database.Dispose();
                Assert.Contains("Message \"Confirm\": Always confirm transfer? -> Yes", output.ToString());
            }
            finally
            {
                File.Delete(sysFile);
            }
        }

        [Fact]
        public void SaveReportsBatchSavesEachReportAndOneFilePerFeature()
        {
            // A unique folder that is not created here; the batch creates it before writing its
            // files.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                // Report Schieber has one control whose text holds a {Parameter.filter}
                // placeholder; valve 2 has a NULL TYPE.
                Sql(@"CREATE TABLE TB_REPORT (ID INTEGER PRIMARY KEY, NAME TEXT);
                      CREATE TABLE TB_RPT_CONTROL (ID INTEGER PRIMARY KEY, REPORT_ID INTEGER, CONTENT TEXT, LEFT INTEGER, TOP INTEGER, WIDTH INTEGER, HEIGHT INTEGER);
                      INSERT INTO TB_REPORT VALUES (1, 'Leitungen'), (2, 'Schieber');
                      INSERT INTO TB_RPT_CONTROL VALUES (1, 2, 'Schieber {Parameter.filter}', 0, 10, 100, 20);
                      INSERT INTO WA_VALVE (FID, TYPE) VALUES (1, 'Hydrant'), (2, NULL);");

                // Leitungen is saved as leitungen, and Fehlt names no report, so only a log entry
                // results; Schieber runs once per WA_VALVE feature and each file is named by the
                // feature's TYPE.
                session.Execute($"BATCH SaveReports FileSavePath={folder} FileSaveFormat=PDF LogFile={file} ReportNames=Value:Leitungen;FileName:leitungen,Value:Fehlt SingleFeatureReportNames=Value:Schieber;FeatureClassName:WA_VALVE;FileNameAttribut:TYPE");

                // The feature with a NULL TYPE is named FID_2 instead; ordinal sorting puts
                // uppercase names before lowercase ones.
                Assert.Equal(new[] { "FID_2.pdf", "Hydrant.pdf", "leitungen.pdf" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
                var pdf = File.ReadAllText(Path.Combine(folder, "Hydrant.pdf"));
                Assert.StartsWith("%PDF-1.4", pdf);
                // For feature 1 the placeholder becomes FID=1 in the PDF text operator.
                Assert.Contains("(Schieber FID=1) Tj", pdf);
                Assert.Contains("No report was found", File.ReadAllText(file));
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SaveReportsRunAgainWithAFolderForItsLogEndsWithItsMessage()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // The client is built directly rather than through a BATCH command, with an empty
            // ReportNames list.
            var client = new SaveReports(Connection) { FileSavePath = folder, FileSaveFormat = "PDF", LogFile = file, ReportNames = new Autodesk.Map.IM.Batch.DataNodes() };
            var console = Console.Out;
            // Console output is redirected to the StringWriter so the final message can be
            // asserted; finally restores the previous writer.
            Console.SetOut(output);
            try
            {
                // The first run logs to the temporary file normally.
                client.Run();
                // The folder cannot be opened as the log: the run ends with its message.
                client.LogFile = Path.GetTempPath();
                client.Run();
            }
            finally
            {
                Console.SetOut(console);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }

            // The end-with-exception message comes from the assembly's resources, so the check
            // follows its text.
            Assert.Contains(Properties.Resources.BatchSaveReportsEndsWithException, output.ToString());
        }

        [Fact]
        public void MultiConfigImportWritesTheFormsReportsAndDataChecksIntoEachCheckedProject()
        {
            var sysFile = Path.GetTempFileName();
            var projectFile = Path.GetTempFileName();
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                // Minimal report, forms and data check exports; checks.xml lists check 6 before
                // its parent 5.
                File.WriteAllText(Path.Combine(folder, "report.xml"), "<Report><TB_RPT_REPORT><NAME>Leitungen</NAME></TB_RPT_REPORT><TB_RPT_CONTROL><CONTENT>Titel</CONTENT><LEFT>0</LEFT><TOP>0</TOP><WIDTH>100</WIDTH><HEIGHT>20</HEIGHT></TB_RPT_CONTROL></Report>");
                File.WriteAllText(Path.Combine(folder, "forms.xml"), "<Topobase><TB_GN_DIALOG><ID>7</ID><NAME>WA_VALVE</NAME></TB_GN_DIALOG></Topobase>");
                File.WriteAllText(Path.Combine(folder, "checks.xml"), "<DataChecks><DataCheck ID=\"6\" Name=\"Ohne\" ParentDataCheckID=\"5\" DataCheckSqlStatement=\"SELECT 1\" /><DataCheck ID=\"5\" Name=\"Gruppe\" /></DataChecks>");
                // The document's FILENAME is bound to projectFile, which the import then opens as
                // the project database.
                var sysConnection = OpenSystemDatabase(sysFile, @"CREATE TABLE TB_WORKSPACE (ID TEXT, NAME TEXT);
                    CREATE TABLE TB_DOCUMENTS (ID TEXT, NAME TEXT, FILENAME TEXT);
                    CREATE TABLE TB_WORKSPACE_DOCUMENT (WORKSPACE_ID TEXT, DOCUMENT_ID TEXT);
                    INSERT INTO TB_WORKSPACE VALUES ('33333333-0000-0000-0000-000000000001', 'Gemeinde');
                    INSERT INTO TB_DOCUMENTS VALUES ('44444444-0000-0000-0000-000000000001', 'WA_DOC', @projectFile);
                    INSERT INTO TB_WORKSPACE_DOCUMENT VALUES ('33333333-0000-0000-0000-000000000001', '44444444-0000-0000-0000-000000000001');", projectFile);
                using (var page = new MultiConfigImportAdminPage { Application = session.Application })
                {
                    // Starts the page by selecting all projects.
                    session.UseApplicationOptionPage(page, new[] { "ButtonSelectAll" });
                    var tree = page.Controls.Find("TreeViewConfigsToImport", true).OfType<System.Windows.Forms.TreeView>().Single();
                    // Inside the loop, file is the tuple element naming the input file, not the
                    // shared log field. Each path is queued as the editor's answer before the
                    // group's first context menu item, an add action, is clicked.
                    foreach (var (node, file) in new[] { ("reports", "report.xml"), ("forms", "forms.xml"), ("dataCheckers", "checks.xml") })
                    {
                        Autodesk.AutoCAD.EditorInput.Editor.Answers.Enqueue(Path.Combine(folder, file));
                        using (new DialogAnswerer(output))
                        {
                            tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Single(n => (string)n.Tag == node).ContextMenuStrip.Items[0].PerformClick();
                        }
                    }
                    // Each group node now holds one child named after its file.
                    Assert.Equal(new[] { "checks.xml", "forms.xml", "report.xml" }, tree.Nodes.Cast<System.Windows.Forms.TreeNode>().SelectMany(n => n.Nodes.Cast<System.Windows.Forms.TreeNode>()).Select(n => n.Text).OrderBy(n => n, StringComparer.Ordinal));
                    // The dialogs raised by the import are answered and reported to output.
                    using (new DialogAnswerer(output))
                    {
                        ((System.Windows.Forms.Button)page.Controls.Find("ButtonImport", true).Single()).PerformClick();
                    }
                }
                sysConnection.Database.Dispose();

                Assert.Contains("Workspace Gemeinde opened", output.ToString());
                Assert.Contains("The multi import has finished", output.ToString());
                using (var project = new SqliteConnection("Data Source=" + projectFile))
                using (var command = project.CreateCommand())
                {
                    project.Open();
                    command.CommandText = "SELECT (SELECT NAME FROM TB_REPORT) || ' ' || (SELECT CONTENT FROM TB_RPT_CONTROL) || ' ' || (SELECT NAME FROM TB_GN_DIALOG WHERE ID = 7) || ' ' || (SELECT GROUP_CONCAT(c.NAME || '<' || IFNULL(p.NAME, '-'), ',') FROM TB_DATA_CHECK c LEFT JOIN TB_DATA_CHECK p ON p.ID = c.PARENT_ID)";
                    // Expected: report name, control content, the dialog with ID 7, and the checks
                    // with their parents, where Gruppe has none and Ohne hangs under Gruppe even
                    // though it came first in the file.
                    Assert.Equal("Leitungen Titel WA_VALVE Gruppe<-,Ohne<Gruppe", command.ExecuteScalar());
                }
            }
            finally
            {
                File.Delete(sysFile);
                File.Delete(projectFile);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DataCheckImportRejectsACheckThatIsItsOwnParentAndImportsTheOthers()
        {
            // Check 5 names itself as its parent; check 6 has no parent.
            File.WriteAllText(file, "<DataChecks><DataCheck ID=\"5\" Name=\"Selbst\" ParentDataCheckID=\"5\" /><DataCheck ID=\"6\" Name=\"Ohne\" /></DataChecks>");

            // The import reports false for the whole file but still stores the valid check.
            Assert.False(new DataCheckHelper(Connection, LogManager.GetLogger(GetType())).ImportDataCheckFromFile(file));

            Assert.True(Connection.DataChecks.Contains("Ohne"));
            Assert.False(Connection.DataChecks.Contains("Selbst"));
        }

        [Fact]
        public void MultiConfigImportRemovesAFileFromItsContextMenu()
        {
            var sysFile = Path.GetTempFileName();
            try
            {
                var sysConnection = OpenSystemDatabase(sysFile, @"CREATE TABLE TB_WORKSPACE (ID TEXT, NAME TEXT);
                    CREATE TABLE TB_DOCUMENTS (ID TEXT, NAME TEXT, FILENAME TEXT);
                    CREATE TABLE TB_WORKSPACE_DOCUMENT (WORKSPACE_ID TEXT, DOCUMENT_ID TEXT);");
                using (var page = new MultiConfigImportAdminPage { Application = session.Application })
                {
                    session.UseApplicationOptionPage(page, new string[0]);
                    var tree = page.Controls.Find("TreeViewConfigsToImport", true).OfType<System.Windows.Forms.TreeView>().Single();
                    // Looks the reports node up again on each use instead of keeping a reference
                    // to it.
                    System.Windows.Forms.TreeNode Reports() => tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Single(n => (string)n.Tag == "reports");
                    File.WriteAllText(file, "<Report><TB_RPT_REPORT><NAME>Leitungen</NAME></TB_RPT_REPORT></Report>");
                    // The queued answer supplies the file for the add action's file prompt.
                    Autodesk.AutoCAD.EditorInput.Editor.Answers.Enqueue(file);
                    using (new DialogAnswerer(output))
                    {
                        Reports().ContextMenuStrip.Items[0].PerformClick();
                    }
                    Assert.Single(Reports().Nodes);

                    // The file node's own first context menu item removes that node from the
                    // group.
                    Reports().Nodes[0].ContextMenuStrip.Items[0].PerformClick();

                    Assert.Empty(Reports().Nodes);
                }
                sysConnection.Database.Dispose();
            }
            finally
            {
                File.Delete(sysFile);
            }
        }
    }
}
