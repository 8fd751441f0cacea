/*
 * Integration tests for the job history part in a host session. The constructor builds a small job
 * schema and a pipe class with its history table directly in SQL. Tests call the plug-in, its
 * commands, the job logic, the object history fly-in and the map object helper. Tests that need
 * jobs enabled call OpenSystemConnection first, and Dispose clears that connection before the
 * session stops. Results come from the host's output, the posted command strings and the fly-in's
 * tree.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.Desktop;
using BELDERIX.IM.JobTools.JobHistory;
using BELDERIX.IM.JobTools.JobHistory.DocumentFlyIns;
using BELDERIX.IM.JobTools.JobHistory.Logic;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.JobTools.JobHistory.Tests
{
    /// <summary>
    /// The job history jobs in a host session on a document with jobs: job 2 "Neubau Nord" (versions in
    /// states 4 and 3), job 3 "Sanierung" (state 1), pipe 10 inserted in job 2 and changed in job 3 (its
    /// class's history view WA_PIPE_HIST), pipe 11 without history. The licence server refuses, so the
    /// tests begin past each check.
    /// </summary>
    public class JobHistoryTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public JobHistoryTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(JobHistoryPlugIn).Assembly.Location });
            Sql(@"CREATE TABLE TB_JOB (ID INTEGER PRIMARY KEY, NAME TEXT, COMMENTARY TEXT, JOB_TEMPLATE_ID INTEGER);
                  CREATE TABLE TB_JOB_VERSION (ID INTEGER PRIMARY KEY, JOB_ID INTEGER, STATE INTEGER, WORKSPACE TEXT);
                  CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, GEOM LINE, NAME TEXT);
                  CREATE TABLE WA_PIPE_HIST (FID INTEGER, NAME TEXT, WM_WORKSPACE TEXT, WM_OPTYPE TEXT, WM_USERNAME TEXT, WM_CREATETIME TEXT);
                  INSERT INTO TB_JOB VALUES (1, 'Live', NULL, NULL), (2, 'Neubau Nord', NULL, NULL), (3, 'Sanierung', NULL, NULL);
                  INSERT INTO TB_JOB_VERSION VALUES (1, 1, 5, 'LIVE'), (2, 2, 4, 'JOB2'), (3, 2, 3, 'JOB2_A'), (4, 3, 1, 'JOB3');
                  INSERT INTO WA_PIPE VALUES (10, NULL, 'P1'), (11, NULL, 'P2');
                  INSERT INTO WA_PIPE_HIST VALUES (10, 'P1', 'JOB2', 'I', 'MEIER', '2024-03-01 10:00:00'),
                                                  (10, 'P1b', 'JOB3', 'U', 'MUELLER', '2024-05-02 08:30:00');");
        }

        public void Dispose()
        {
            // Drops any system connection a test opened before the session stops.
            session.Application.Connection = null;
            session.Stop();
            session.Document.Connection.Dispose();
        }

        private void Sql(string sql)
        {
            using (var command = new SqliteCommand(sql, session.Document.Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>The application's system connection (jobs count as enabled only while it is open).</summary>
        private void OpenSystemConnection()
        {
            var connection = new Autodesk.Map.IM.Data.Sys.SysConnection(new Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.SQLite { FileName = ":memory:" });
            connection.Open();
            session.Application.Connection = connection;
        }

        /// <summary>
        /// Finds a control by name anywhere below parent; Single fails if the name is missing or
        /// appears more than once.
        /// </summary>
        private static T Control<T>(System.Windows.Forms.Control parent, string name) where T : System.Windows.Forms.Control =>
            (T)parent.Controls.Find(name, true).Single();

        private void SelectJob(long id) => session.Document.Connection.Jobs.Selected = session.Document.Connection.Jobs[id];

        [Fact]
        public void PlugInQueuesTheJobsPanelForBothTabs()
        {
            // OnInitComplete posts the panel command once for each of the two ribbon tabs; the
            // list belongs to the static document manager, so it is cleared afterwards.
            new JobHistoryPlugIn { Application = session.Application }.OnInitComplete(session.Application, EventArgs.Empty);

            Assert.Equal(new[] { "GBRIBBON_JOBSINFO TAB_ID_GB_BOXTOOLS\n", "GBRIBBON_JOBSINFO TAB_ID_GB_CH_TOOLS\n" },
                Application.DocumentManager.MdiActiveDocument.PostedStrings);
            Application.DocumentManager.MdiActiveDocument.PostedStrings.Clear();
        }

        [Fact]
        public void CommandsStopAtTheLicenceCheck()
        {
            session.Execute("GB_SHOW_JOBFORM");
            session.Execute("GBRIBBON_JOBSINFO");

            // Each of the two commands prints the licence message once, so splitting the output on
            // the code string gives three parts, and TB_JOB is never reached.
            Assert.Equal(2, output.ToString().Split(new[] { "NORLAVAN22027" }, StringSplitOptions.None).Length - 1);
            Assert.DoesNotContain("TB_JOB", output.ToString());
        }

        [Fact]
        public void JobFormOpensFilteredToTheSelectedJobOnlyPastState2AndNotWithoutJobs()
        {
            var logic = new JobLogic();
            // Without a system connection the logic reports an error and opens no TB_JOB form.
            logic.DisplayJobInfo();
            Assert.Contains("Error: Jobs sind nicht aktiviert", output.ToString());
            Assert.DoesNotContain("Form TB_JOB", output.ToString());

            OpenSystemConnection();
            SelectJob(2);
            logic.DisplayJobInfo();
            SelectJob(3);
            logic.DisplayJobInfo();

            // Job 2 has a version in state 4, above 2, and the form shows only job 2; job 3's only
            // version is in state 1, and the form shows all jobs 1, 2 and 3.
            Assert.Contains("Form TB_JOB shows FIDs: 2\n", output.ToString());
            Assert.Contains("Form TB_JOB shows FIDs: 1, 2, 3\n", output.ToString());
        }

        [Fact]
        public void FlyInListsTheJobsThatChangedTheFeatureAndItsCommandTogglesIt()
        {
            OpenSystemConnection();
            var flyIn = new DocumentFlyInObjectHistory { Document = session.Document };
            session.AttachFlyIn(flyIn);
            var tree = Control<System.Windows.Forms.TreeView>(flyIn, "ResultTreeView");

            Control<System.Windows.Forms.TextBox>(flyIn, "searchFidTextBox").Text = "10";
            // Searching FID 10 gives one result node with one child per history row, in the
            // table's order, each named by the job whose workspace made the change.
            session.Execute("FLYIN DocumentFlyInObjectHistory searchButton");
            var result = tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Single();
            Assert.Equal("Suchergebnis für WA_PIPE - (10)", result.Text);
            Assert.Equal(new[] { "Zu Mengen von: Neubau Nord: Erfasst", "Zu Mengen von: Sanierung: Geändert" },
                result.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));

            Control<System.Windows.Forms.TextBox>(flyIn, "searchFidTextBox").Text = "11";
            session.Execute("FLYIN DocumentFlyInObjectHistory searchButton");
            // FID 11 has no history rows, so the tree shows a single message node instead.
            Assert.Equal("Tree View Wrong Object Selected", tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Single().Text);

            // The command toggles the fly-in: the first call shows it, the second hides it.
            session.Execute("GB_JOBS_SHOWINFO");
            Assert.Equal(FlyInMode.Visible, flyIn.DesktopFlyIn.FlyInMode);
            session.Execute("GB_JOBS_SHOWINFO");
            Assert.Equal(FlyInMode.Hidden, flyIn.DesktopFlyIn.FlyInMode);
        }

        [Fact]
        public void JobHistoryReadsTheUserAndDateAndIsEmptyForAClassWithoutHistory()
        {
            // A class with no history table, so a lookup there must return an empty result instead
            // of throwing.
            Sql("CREATE TABLE WA_VALVE (FID INTEGER PRIMARY KEY, NAME TEXT); INSERT INTO WA_VALVE VALUES (20, 'V1');");
            var mapObjects = new BELDERIX.IM.API.Functions.MapObjects();

            var history = mapObjects.GetJobHistory(10, session.Document.Connection).ToList();

            // FID 10's history comes back in table order with the users of its two rows, and the
            // second row's time text parses into the DateTime below.
            Assert.Equal(new[] { "MEIER", "MUELLER" }, history.Select(h => h.JobUser));
            Assert.Equal(new DateTime(2024, 5, 2, 8, 30, 0), history[1].Date);
            Assert.Empty(mapObjects.GetJobHistory(20, session.Document.Connection));
            // An FID that no class contains also yields an empty sequence.
            Assert.Empty(mapObjects.GetJobHistory(99, session.Document.Connection));
        }
    }
}
