/*
 * These tests build a SQLite file from the Sql script and start a host session on it. They then
 * load the BE document plug-in by calling OnLoad directly. Job state changes are driven through
 * TBConnection.ChangeJobState, and the replies to confirmation prompts come from the static
 * Editor.Answers queue. Other tests add document plug-ins or option pages and drive them with host
 * commands such as JOB, DOCMENU, OPTIONS, INTERSECTION and DATAMODELUPDATE. Editor.Answers and
 * ProductInfo.CurrentlyRunning are static and are changed by some tests, so Dispose restores both
 * before it stops the session and deletes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using BELDERIX.LM.BE.Kantonskit.DataModel;
using BELDERIX.LM.BE.Kantonskit.DocumentPlugins;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.LM.BE.Kantonskit.Tests
{
    /// <summary>
    /// The BE document plug-in's check when a job is saved (started past its licence check, as the
    /// host's Load does), on job 7 (topic LM_OWNERSHIP, Open) with a perimeter on the LM_REAL_ESTATE
    /// topology: real estate 900 lies inside it, 901 outside; and the kit's data model update.
    /// </summary>
    public class JobSaveCheckTests : IDisposable
    {
        /// <summary>
        /// The perimeter of job 7 is the square from 0 to 100 on topology 22 (LM_REAL_ESTATE).
        /// Estate 900 (10 to 20) lies inside it, and 901 (x 200 to 220) lies outside. Job 7's only
        /// topic, LM_OWNERSHIP, starts in state 3 (Open), and the area registers start at 5 and 6.
        /// </summary>
        private const string Sql = @"
CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, TOLERANCE REAL);
CREATE TABLE LM_OW_REAL_ESTATE (FID INTEGER PRIMARY KEY, GEOM POLYGON, AREA_REGISTER INTEGER);
INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME) VALUES (1, 'LM_OW_REAL_ESTATE');
INSERT INTO LM_OW_REAL_ESTATE VALUES (900, 'POLYGON ((10 10, 20 10, 20 20, 10 20, 10 10))', 5), (901, 'POLYGON ((200 10, 220 10, 220 20, 200 20, 200 10))', 6);
CREATE TABLE TB_TOPOLOGY (ID INTEGER, NAME TEXT, TYPE TEXT, F_CLASSES TEXT);
INSERT INTO TB_TOPOLOGY VALUES (22, 'LM_REAL_ESTATE', NULL, NULL);
CREATE TABLE TB_TOPIC (ID INTEGER, NAME TEXT, CAPTION TEXT);
CREATE TABLE TB_JOB (ID INTEGER PRIMARY KEY, NAME TEXT, COMMENTARY TEXT);
CREATE TABLE TB_JOB_STATE (ID INTEGER PRIMARY KEY, NAME TEXT, DELETE_STATE INTEGER, FINAL_STATE INTEGER);
CREATE TABLE TB_JOB_TOPIC (ID INTEGER PRIMARY KEY, JOB_ID INTEGER, TOPIC_ID INTEGER);
CREATE TABLE TB_JOB_TOPIC_STATE (JOB_TOPIC_ID INTEGER, JOB_STATE_ID INTEGER, DATE_UPDATED TEXT);
CREATE TABLE TB_JOB_PERIMETER (ID INTEGER PRIMARY KEY, JOB_ID INTEGER, PERIMETER_TYPE INTEGER, GEOM TEXT, TOPOLOGY_ID INTEGER);
INSERT INTO TB_TOPIC VALUES (1, 'LM_OWNERSHIP', 'Eigentum');
INSERT INTO TB_JOB VALUES (1, 'Live', ''), (7, '1234', '');
INSERT INTO TB_JOB_STATE VALUES (2, 'Pending', 0, 0), (3, 'Open', 0, 0), (4, 'Saved', 0, 0);
INSERT INTO TB_JOB_TOPIC VALUES (1, 7, 1);
INSERT INTO TB_JOB_TOPIC_STATE VALUES (1, 3, '2026-12-01');
INSERT INTO TB_JOB_PERIMETER VALUES (800, 7, 1, 'POLYGON ((0 0, 100 0, 100 100, 0 100, 0 0))', 22);";

        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// A new file name for each test instance, so tests never share a database.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), $"be-{Guid.NewGuid():N}.sqlite");
        /// <summary>
        /// Captured here so Dispose can undo a test's PRODUCT command.
        /// </summary>
        private readonly Product product = ProductInfo.CurrentlyRunning;

        public JobSaveCheckTests()
        {
            // This connection is disposed after the script runs, before the host opens the same
            // file.
            using (var database = new SqliteConnection("Data Source=" + file))
            {
                database.Open();
                new SqliteCommand(Sql, database).ExecuteNonQuery();
            }
            session = new HostSession(output);
            session.Start(file);
            // Calling OnLoad directly attaches the plug-in's job-save check without the host's
            // licence check.
            var plugIn = new CantonsKitBEDocumentPlugIn { Document = session.Document };
            plugIn.OnLoad(session.Application, EventArgs.Empty);
        }

        public void Dispose()
        {
            Editor.Answers.Clear();
            ProductInfo.CurrentlyRunning = product;
            session.Stop();
            session.Document.Connection.Dispose();
            File.Delete(file);
        }

        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void SavingAnOpenJobClearsTheAreaRegisterInsideItsPerimeterWhenConfirmed()
        {
            // The queued "Yes" answers the confirmation prompt that the change from Open to state
            // 4 (Saved) raises.
            Editor.Answers.Enqueue("Yes");
            Assert.True(Connection.ChangeJobState(Connection.Jobs.First(j => j.ID == 7), Connection.JobStates[4]));

            // Only 900, inside the perimeter, loses its register (NULL shows as ""), while 901
            // keeps 6.
            Assert.Equal(new[] { "900:", "901:6" }, Rows("SELECT FID || ':' || COALESCE(AREA_REGISTER, '') FROM LM_OW_REAL_ESTATE ORDER BY FID"));
        }

        [Fact]
        public void DecliningKeepsTheAreaRegisterAndOtherStatesOrTopologiesAskNothing()
        {
            // The change to Pending (2) must raise no prompt at all.
            Connection.ChangeJobState(Connection.Jobs.First(j => j.ID == 7), Connection.JobStates[2]);
            Assert.DoesNotContain("Confirm", output.ToString());

            // Puts the topic back to Open, so the next change starts from the state that triggers
            // the check.
            Execute("UPDATE TB_JOB_TOPIC_STATE SET JOB_STATE_ID = 3");
            Editor.Answers.Enqueue("No");
            Connection.ChangeJobState(Connection.Jobs.First(j => j.ID == 7), Connection.JobStates[4]);

            Assert.Equal(new[] { "900:5", "901:6" }, Rows("SELECT FID || ':' || COALESCE(AREA_REGISTER, '') FROM LM_OW_REAL_ESTATE ORDER BY FID"));
            // After "No", both registers keep 5 and 6, and the message names job 1234.
            Assert.Contains("Die Flächenregister der Liegenschaften im Job 1234 bleiben unverändert.", output.ToString());
        }

        [Fact]
        public void JobMenuOpensTheSelectedJobsForm()
        {
            // The form plug-in is added to the session's list so the DOCMENU command can reach it.
            session.DocumentPlugIns.Add(new DocPlugInJobForm { Document = session.Document });

            session.Execute("JOB 7");
            session.Execute("DOCMENU TOCContext Auftrag..");

            Assert.Contains("Form TB_JOB shows FIDs: 7", output.ToString());
        }

        [Fact]
        public void KitSettingsPageKeepsTheJobMapRendererPathUnlessCancelled()
        {
            // Three uses of the page: the first sets the path, the second changes it but cancels,
            // and the third reads it back with no input.
            session.UseOptionPage(new Options.DocOptionsKKSettings { Document = session.Document }, new[] { "txtBo_JobMap_Path=/be/jmr.xml" });
            session.UseOptionPage(new Options.DocOptionsKKSettings { Document = session.Document }, new[] { "txtBo_JobMap_Path=/be/other.xml", "CANCEL" });
            session.UseOptionPage(new Options.DocOptionsKKSettings { Document = session.Document }, new string[0]);

            // The output is split at "Options cancelled" and the first path line after it is
            // taken, which is the value shown by the third use; it must still be the first path.
            Assert.EndsWith("txtBo_JobMap_Path = /be/jmr.xml", output.ToString().Split(new[] { "Options cancelled" }, StringSplitOptions.None)[1].Split('\n').First(l => l.Contains("txtBo_JobMap_Path")).TrimEnd());
        }

        [Fact]
        public void OidPageOfTheKitWritesAPrefixWithoutCheckingIt()
        {
            // Loading the kit assembly lets the OPTIONS command find the page by its type name.
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Execute("OPTIONS BELDERIX.LM.BE.Kantonskit.OptionPageIli2 oidTypeComboBox=STANDARDOID prefixTextBox=DE1234BE");

            Assert.Contains("Option page " + Properties.Resources.OptionPageOIDSettingsMenuTitle, output.ToString());
            Assert.Equal("STANDARDOID|DE1234BE", session.Document.Settings.ReadString("BELDERIX.Interlis2.OID", "OidType", Autodesk.Map.IM.Settings.Dependency.ALL)
                + "|" + session.Document.Settings.ReadString("BELDERIX.Interlis2.OID", "OidPrefix", Autodesk.Map.IM.Settings.Dependency.ALL));
        }

        [Fact]
        public void ReportPageOfTheKitSavesTheHeader()
        {
            // A 200 by 60 PNG is written as the logo, because the page receives a LogoPath; the
            // file is deleted once the command has run.
            var logo = Path.Combine(Path.GetTempPath(), $"be-{Guid.NewGuid():N}.png");
            using (var image = new System.Drawing.Bitmap(200, 60))
            {
                image.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            }
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Execute($"OPTIONS BELDERIX.LM.BE.Kantonskit.Options.OptionPageReport ReOpHeaRow01=Bern LogoPath={logo}");
            File.Delete(logo);

            Assert.Contains("Option page " + Properties.Resources.DocOptReportTitle, output.ToString());
            Assert.Equal("Bern", session.Document.Settings.ReadString("BELDERIX.Reports.Options", "ReOpHeaRow01", Autodesk.Map.IM.Settings.Dependency.ALL));
        }

        [Fact]
        public void DataModelUpdateWritesTheWorkflowsAndSwitchesTheListedCodeListEntries()
        {
            // Code list entries 22, 29 and 30 start as active 1, 0, 0, and the workflow table
            // holds one parent node with priority 1.
            Execute("CREATE TABLE LM_LC_CATEGORY_TBD (ID INTEGER, VALUE TEXT, ACTIVE INTEGER); INSERT INTO LM_LC_CATEGORY_TBD VALUES (22, 'a', 1), (29, 'b', 0), (30, 'c', 0);" +
                "CREATE TABLE TB_WORKFLOW (ID INTEGER PRIMARY KEY, NAME TEXT UNIQUE, CAPTION TEXT, ID_PARENT INTEGER, PICTURE TEXT, PRIORITY INTEGER, SCRIPT TEXT, IS_SYSTEM INTEGER, TARGET TEXT);" +
                "INSERT INTO TB_WORKFLOW (NAME, PRIORITY) VALUES ('LM CH GENERAL ParentNode', 1);");
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
            session.Execute("DATAMODELUPDATE");
            // Through the host, the update is refused with the kit's own reason.
            Assert.Contains("StructureUpdatePlugIn: not compatible: Kantonskit ist nicht aktiviert", output.ToString());

            // Past the compatibility check (the LM CH model, 049's, sets no data model code).
            new StructureUpdatePlugIn().Update(new Autodesk.Map.IM.Update.DocumentStructure(Connection));

            // Entry 22 is switched off and 29 on, while 30 keeps 0.
            Assert.Equal(new[] { "22:0", "29:1", "30:0" }, Rows("SELECT ID || ':' || ACTIVE FROM LM_LC_CATEGORY_TBD ORDER BY ID"));
            Assert.Equal(new[] { "11" }, Rows("SELECT PRIORITY FROM TB_WORKFLOW WHERE NAME = 'LM CH GENERAL ParentNode'"));
            // Each workflow's caption is its name.
            Assert.Equal(22, Rows("SELECT NAME FROM TB_WORKFLOW WHERE SCRIPT LIKE 'BELDERIX.LM.SG.Kantonskit.dll|BELDERIX.LM.SG.Kantonskit.Workflows|wf%' AND CAPTION = NAME").Length);
            // Joins each workflow to its parent through ID_PARENT to check chProperty's parent
            // node and priority.
            Assert.Equal(new[] { "LMCH_OWNERSCHIP|Aktion: Fachbereich Liegenschaftenvermessung|1" },
                Rows("SELECT p.NAME || '|' || p.CAPTION || '|' || w.PRIORITY FROM TB_WORKFLOW w JOIN TB_WORKFLOW p ON p.ID = w.ID_PARENT WHERE w.NAME = 'chProperty'"));
            Assert.Equal(new[] { "25.0.0" }, Rows("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = 'DATAMODEL' AND ITEMKEY = '84.9.2'"));
        }

        [Fact]
        public void AllIntersectionsButTheOldNewEstateOneAreCalculatedInRespond()
        {
            // Building 300 (12 to 15) lies inside estate 900, and 301 (50 to 60) touches no
            // estate.
            Execute("CREATE TABLE LM_BU_BUILDING (FID INTEGER PRIMARY KEY, GEOM POLYGON); INSERT INTO LM_BU_BUILDING VALUES (300, 'POLYGON ((12 12, 15 12, 15 15, 12 15, 12 12))'), (301, 'POLYGON ((50 50, 60 50, 60 60, 50 60, 50 50))');" +
                "CREATE TABLE LM_IS_ESTATE_BUILDING (FID INTEGER PRIMARY KEY, FID_PRIM INTEGER, FID_SEC INTEGER); CREATE TABLE LM_IS_ESTATE_OLDNEW (FID INTEGER PRIMARY KEY, FID_PRIM INTEGER, FID_SEC INTEGER);");
            session.DocumentPlugIns.Add(new CreateAllIntersections { Document = session.Document });

            session.Execute("INTERSECTION \"Real Estate/Building\" LM_OW_REAL_ESTATE LM_BU_BUILDING LM_IS_ESTATE_BUILDING");
            session.Execute("INTERSECTION \"Real Estate old/Real Estate new\" LM_OW_REAL_ESTATE LM_BU_BUILDING LM_IS_ESTATE_OLDNEW");
            // Sets the running product for the menu command; Dispose restores the previous one.
            session.Execute("PRODUCT Respond");
            session.Execute("JOB 7");
            // The trailing OK answers the command's dialog.
            session.Execute("DOCMENU Menu \"Werkzeuge/Alle Verschneidungen berechnen\" OK");

            // Only the real estate/building intersection is written, pairing 900 with 300.
            Assert.Equal(new[] { "900|300" }, Rows("SELECT FID_PRIM || '|' || FID_SEC FROM LM_IS_ESTATE_BUILDING"));
            Assert.Empty(Rows("SELECT FID FROM LM_IS_ESTATE_OLDNEW"));
            Assert.Contains("Es wurden 2 Verschneidungen neu berechnet.", output.ToString());
        }

        /// <summary>
        /// Runs on the host's own SQLite connection, so its changes are visible to the session.
        /// </summary>
        private void Execute(string sql) => new SqliteCommand(sql, Connection.Database).ExecuteNonQuery();

        private string[] Rows(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                var rows = new List<string>();
                while (reader.Read())
                {
                    rows.Add(Convert.ToString(reader.GetValue(0)));
                }
                return rows.ToArray();
            }
        }
    }
}
