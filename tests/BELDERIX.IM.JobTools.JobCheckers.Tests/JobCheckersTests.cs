/*
 * Integration tests for the job checker part. Each test gets a host session, a document seeded
 * from the embedded Document.sql and the data model update, all set up in the constructor. Tests
 * then drive the admin page through scripted lines or change job states through host commands.
 * Results are read back in two ways: from TB_STATE_CHANGE_CHECK as sorted "check/topic/transition"
 * strings through Assignments, and from the text the host writes to the shared output writer.
 * Tests that run checks assign them through the page first, then attach the plug-in, then change a
 * state.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.JobTools.JobCheckers.DataModel;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.JobTools.JobCheckers.Tests
{
    /// <summary>
    /// Each test opens a new document with Document.sql (topics WATER with WA_PIPE and WATER_DETAIL
    /// with WA_VALVE, job-enabled; data checks PipeName finding pipes 5 and 8, the group Valves with
    /// ValveOnPipe finding nothing; job 7 with both topics Offen; transitions 1 Offen->In Kontrolle,
    /// 2 In Kontrolle->Live, 3 In Kontrolle->Offen) in the host, runs the part's data model update and
    /// drives the admin page and job state changes as the host does, past the licence checks.
    /// </summary>
    public class JobCheckersTests : IDisposable
    {
        /// <summary>
        /// Collects everything the host session writes; assertions search its accumulated text, so
        /// messages from earlier steps of the same test stay visible.
        /// </summary>
        private readonly StringWriter output = new StringWriter();

        private readonly HostSession session;

        /// <summary>
        /// A fresh random subfolder of the temp directory, created when the test instance is built,
        /// so export, import and report files of different tests never share a path.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        /// <summary>
        /// The session is started and the plug-in assembly loaded before the seed script runs, and
        /// the structure update comes last so it finds the seeded tables and creates the assignment
        /// table the first test checks.
        /// </summary>
        public JobCheckersTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(JobCheckersPlugin).Assembly.Location });
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            {
                Sql(sql.ReadToEnd());
            }
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
        }

        public void Dispose()
        {
            // Copies the open forms to a list before disposing them, since disposing a form
            // removes it from OpenForms while it would still be enumerated.
            System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Dispose());
            session.Stop();
        }

        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// Runs the whole text as one non-query command; the migration test passes several
        /// semicolon-separated statements this way.
        /// </summary>
        private void Sql(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        private string[] Assignments()
        {
            using (var command = Connection.Database.CreateCommand())
            {
                // Each row becomes check/topic/transition, with '-' when the transition is null,
                // and the sort makes the result comparable with fixed arrays; e.g. check 2 on
                // topic 2 for transition 1 reads "2/2/1".
                command.CommandText = "SELECT CHECK_ID || '/' || TOPIC_ID || '/' || IFNULL(JOB_STATE_TRANSITION_ID, '-') FROM TB_STATE_CHANGE_CHECK ORDER BY CHECK_ID, TOPIC_ID, JOB_STATE_TRANSITION_ID";
                using (var reader = command.ExecuteReader())
                {
                    var rows = new System.Collections.Generic.List<string>();
                    while (reader.Read())
                    {
                        rows.Add(reader.GetString(0));
                    }
                    return rows.ToArray();
                }
            }
        }

        /// <summary>The admin page as DOCADMIN opens it, past its licence check.</summary>
        private void Page(string line)
        {
            using (var page = new JobCheckersAdminPage { Document = session.Document })
            {
                // Splits the line into tokens: a double-quoted group yields its inner text,
                // otherwise a run of non-blanks is taken; e.g. SELECT "Fachmodelle/Wasser" TICK
                // gives SELECT, Fachmodelle/Wasser and TICK, which go to the host together with
                // the page.
                session.UseDocumentAdminPage(page, Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList());
            }
        }

        /// <summary>
        /// For Assign("Wasser", "Offen-&gt;In Kontrolle", "Schieber") the line is SELECT
        /// "Fachmodelle/Wasser" "tSCmbBxJobStates=Offen-&gt;In Kontrolle" TICK "Checker/Schieber";
        /// each further check adds one TICK.
        /// </summary>
        private void Assign(string topic, string transition, params string[] checks) =>
            Page($"SELECT \"Fachmodelle/{topic}\" \"tSCmbBxJobStates={transition}\" " + string.Join(" ", checks.Select(c => $"TICK \"Checker/{c}\"")));

        /// <summary>The document plug-in as the host attaches it, past its licence check.</summary>
        private void AttachPlugIn()
        {
            var plugIn = new JobCheckersPlugin { Document = session.Document };
            plugIn.OnLoad(session.Document, EventArgs.Empty);
            session.DocumentPlugIns.Add(plugIn);
        }

        [Fact]
        public void TheDataModelUpdateCreatesTheAssignmentTable()
        {
            // The constructor's update has created the table, and it stays empty until a check is
            // ticked.
            Assert.True(Connection.ExistsTable("TB_STATE_CHANGE_CHECK"));
            Assert.Empty(Assignments());
        }
            [Fact]
        public void UpdatingFrom1MovesTheStateAssignmentsToTheTransitionsIntoTheState()
        {
            // State In Kontrolle is reached by transitions 1 and 4, Offen by 3 alone.
            Sql(@"INSERT INTO TB_JOB_STATE_TRANSITION VALUES (4, 3, 2, NULL);
                  INSERT INTO TB_STATE_CHANGE_CHECK (ID, CHECK_ID, TOPIC_ID, JOB_STATE_ID) VALUES (1, 1, 1, 2), (2, 3, 2, 1);
                  CREATE TRIGGER TB_STATE_CHANGE_CHECK_TBI BEFORE INSERT ON TB_STATE_CHANGE_CHECK BEGIN SELECT 1; END;
                  UPDATE TB_SETTINGS SET ITEMVALUE = '1.0.0' WHERE ITEMTHEMA = 'DATAMODEL';");

            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));

            // Row 1 (check 1, topic 1, state 2) becomes one row per transition into state 2, i.e.
            // 1 and 4; row 2 (check 3, topic 2, state 1) becomes transition 3 alone.
            Assert.Equal(new[] { "1/1/1", "1/1/4", "3/2/3" }, Assignments());
            using (var command = Connection.Database.CreateCommand())
            {
                // After the migration no trigger of any kind is left, including the one created
                // above.
                command.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'trigger'";
                Assert.Equal(0L, command.ExecuteScalar());
            }
        }

        [Fact]
        public void TickingACheckAssignsItAndItsChildChecksToTheTopicAndTransition()
        {
            // Ticking Schieber assigns check 2 and its child check 3 to topic 2 (Wasser Details)
            // for transition 1.
            Assign("Wasser/Wasser Details", "Offen->In Kontrolle", "Schieber");
            Assert.Equal(new[] { "2/2/1", "3/2/1" }, Assignments());

            // Unticking the group removes the whole subtree's assignments; the other transition shows none ticked.
            Page("SELECT \"Fachmodelle/Wasser/Wasser Details\" \"tSCmbBxJobStates=Offen->In Kontrolle\" TICK \"Checker/Schieber\" \"tSCmbBxJobStates=In Kontrolle->Live\"");
            Assert.Empty(Assignments());
        }

        [Fact]
        public void TicksUnderTheTopicsRootAssignNothing()
        {
            // No topic node is selected before the tick, so the table must stay empty.
            Page("TICK \"Checker/Leitungen ohne Namen\"");

            Assert.Empty(Assignments());
        }

        [Fact]
        public void AChangeOfTheWholeJobIsCancelledWhileAnAssignedCheckFindsFeaturesAndTheReportListsThem()
        {
            // Leitungen ohne Namen is the check that finds pipes 5 and 8; it is assigned to WATER
            // for transition 1.
            Assign("Wasser", "Offen->In Kontrolle", "Leitungen ohne Namen");
            AttachPlugIn();
            session.Execute("JOB 7");

            // Moving the whole job to state 2 uses transition 1, so the assigned check runs, and
            // its hits cancel the change for every topic of the job.
            session.Execute("JOBSTATE 7 2");

            var text = output.ToString();
            Assert.Contains("Der Wechsel in diesen Job-Status wird vom geladeben Jobtool verhindert.", text);
            Assert.Contains("Job Mutation 7: the change to In Kontrolle was cancelled", text);
            Assert.Contains("    PipeName\n      WA_PIPE FID: 5\n      WA_PIPE FID: 8", text.Replace("\r", ""));
            // Every topic is still in state 1, Offen.
            Assert.All(Connection.Jobs[7].JobTopics, t => Assert.Equal(1L, t.CurrentJobStateID));

            var report = Path.Combine(folder, "report.txt");
            // The report action writes the hits listed above as tab-separated lines; only the
            // WA_PIPE lines are compared, in FID order.
            session.Execute($"RESULTACTION TB_DATA_CHECKER_CREATE_REPORT {report}");
            var lines = File.ReadAllLines(report);
            Assert.Contains("FID:\tFeature Class:", lines);
            Assert.Equal(new[] { "5\tWA_PIPE", "8\tWA_PIPE" }, lines.Where(l => l.EndsWith("\tWA_PIPE")));
        }

        [Fact]
        public void AChangeGoesThroughWhenTheAssignedChecksFindNothing()
        {
            // ValveOnPipe finds nothing, so its assignment doesn't hold back the transition.
            Assign("Wasser/Wasser Details", "Offen->In Kontrolle", "Schieber");
            AttachPlugIn();

            session.Execute("JOBSTATE 7 2");

            Assert.Contains("Job Mutation 7 is In Kontrolle", output.ToString());
            // The change is for the whole job, so every topic reaches state 2.
            Assert.All(Connection.Jobs[7].JobTopics, t => Assert.Equal(2L, t.CurrentJobStateID));
        }

        [Fact]
        public void AChangeOfOneTopicRunsOnlyThatTopicsChecks()
        {
            Assign("Wasser", "Offen->In Kontrolle", "Leitungen ohne Namen");
            AttachPlugIn();
            session.Execute("JOB 7");

            // WATER has the check for transition 1 and is held back; WATER_DETAIL has no
            // assignment, so its change goes through.
            session.Execute("JOBTOPICSTATE 7 WATER 2");
            session.Execute("JOBTOPICSTATE 7 WATER_DETAIL 2");

            var text = output.ToString();
            Assert.Contains("Das gewählte Fachmodell (Wasser)", text);
            Assert.Contains("Topic WATER of job Mutation 7: the change to In Kontrolle was cancelled", text);
            Assert.Contains("Topic WATER_DETAIL of job Mutation 7 is In Kontrolle", text);
        }

        [Fact]
        public void ExportWritesTheAssignmentsByName()
        {
            Assign("Wasser", "Offen->In Kontrolle", "Leitungen ohne Namen");
            var file = Path.Combine(folder, "checkers.xml");

            // The export writes names instead of IDs: the check PipeName, the topic WATER and the
            // from and to states of the transition.
            Page($"tSBrnExport {file}");

            // Single also asserts that exactly one assignment was written to the file.
            var config = new ConfigExchangeController(Connection).Read(file).JobCheckers.Single();
            Assert.Equal(new[] { "PipeName", "WATER", "Offen", "In Kontrolle" }, new[] { config.DataCheck, config.Topic, config.JobStateFrom, config.JobStateTo });
        }

        [Fact]
        public void ImportReplacingImportsTheValidAssignmentsAndNamesTheOthers()
        {
            // This assignment for transition 2 must not survive, as Replace swaps the table's
            // contents for the valid imported rows.
            Assign("Wasser", "In Kontrolle->Live", "Leitungen ohne Namen");
            var file = Path.Combine(folder, "in.xml");
            // Five entries: two valid ones, then one each with an unknown topic, a from/to pair
            // that no transition has, and an unknown check.
            File.WriteAllText(file, "<JobCheckerConfigList><JobCheckers>" + Config("PipeName", "WATER", "Offen", "In Kontrolle") + Config("ValveOnPipe", "WATER_DETAIL", "Offen", "In Kontrolle")
                + Config("PipeName", "NOTOPIC", "Offen", "In Kontrolle") + Config("PipeName", "WATER", "Offen", "Live") + Config("NoCheck", "WATER", "Offen", "In Kontrolle") + "</JobCheckers></JobCheckerConfigList>");

            Page($"tSBrnImport txtSelectedFile={file} rdoReplace btnOK");

            var text = output.ToString();
            Assert.Contains("Das Fachmodell NOTOPIC existiert nicht", text);
            Assert.Contains("Der Job-Status-Übergang Offen->Live existiert nicht", text);
            Assert.Contains("Das Data-Checker NoCheck existiert nicht", text);
            // Only the two valid entries are left: PipeName on WATER and ValveOnPipe on
            // WATER_DETAIL, both for transition 1.
            Assert.Equal(new[] { "1/1/1", "3/2/1" }, Assignments());
        }

        [Fact]
        public void CheckingAnImportToAddNamesTheAssignmentsThereAreAlready()
        {
            Assign("Wasser", "Offen->In Kontrolle", "Leitungen ohne Namen");
            var file = Path.Combine(folder, "in.xml");
            File.WriteAllText(file, "<JobCheckerConfigList><JobCheckers>" + Config("PipeName", "WATER", "Offen", "In Kontrolle") + "</JobCheckers></JobCheckerConfigList>");

            // Only btnCheck is pressed, with no mode chosen and no OK, so the duplicate is
            // reported and the table keeps its single row.
            Page($"tSBrnImport txtSelectedFile={file} btnCheck");

            Assert.Contains("Der Data-Checker mit dieser Konfiguration existiert bereits", output.ToString());
            Assert.Equal(new[] { "1/1/1" }, Assignments());
        }

        /// <summary>
        /// Builds one JobCheckerConfig element with ID 0; the import resolves each entry by its
        /// name fields, as the messages above show.
        /// </summary>
        private static string Config(string check, string topic, string from, string to) =>
            $"<JobCheckerConfig><DataCheck>{check}</DataCheck><ID>0</ID><JobStateFrom>{from}</JobStateFrom><JobStateTo>{to}</JobStateTo><Topic>{topic}</Topic></JobCheckerConfig>";
    }
}
