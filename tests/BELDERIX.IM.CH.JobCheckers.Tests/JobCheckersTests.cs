/*
 * Tests the job checker plug-in end to end in a host session. It covers assigning data checks to a
 * topic and a job state transition, migrating older assignments, running checks on job and topic
 * state changes, and exporting and importing assignments as XML. The constructor loads the
 * plug-in, starts the session, runs the embedded Document.sql and then the data model update, so
 * every test begins with the updated structure and no assignments. Tests drive the admin page with
 * text commands, read TB_STATE_CHANGE_CHECK through Assignments and search output for the host's
 * messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.JobCheckers.Tests
{
    /// <summary>
    /// Each test opens a new document with Document.sql (topics WATER with WA_PIPE and WATER_DETAIL
    /// with WA_VALVE, job-enabled; data checks PipeName finding pipes 5 and 8, the group Valves with
    /// ValveOnPipe finding nothing; job 7 with both topics Offen; transitions 1 Offen->In Kontrolle,
    /// 2 In Kontrolle->Live, 3 In Kontrolle->Offen) in the host, runs the part's data model update and
    /// drives the admin page and job state changes as the host does.
    /// </summary>
    public class JobCheckersTests : IDisposable
    {
        /// <summary>
        /// Every admin page command starts with this prefix, followed by actions such as SELECT,
        /// TICK, combo settings and button names.
        /// </summary>
        private const string Page = "DOCADMIN JobCheckersAdminPage ";

        /// <summary>
        /// Collects everything the host writes, including update logs, check results and messages,
        /// for the tests to search.
        /// </summary>
        private readonly StringWriter output = new StringWriter();

        private readonly HostSession session;

        /// <summary>
        /// Created at construction for the report and XML files a test writes.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public JobCheckersTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(JobCheckersPlugin).Assembly.Location });
            session.Start(null);
            // The whole embedded Document.sql script runs as a single command.
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            {
                Sql(sql.ReadToEnd());
            }
            // Runs in every test, so the migration test sets the stored version back itself before
            // updating again.
            session.Execute("DATAMODELUPDATE");
        }

        public void Dispose()
        {
            // Forms left open by the admin page are disposed before the session stops.
            System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Dispose());
            session.Stop();
        }

        private TBConnection Connection => session.Document.Connection;

        private void Sql(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each row reads check/topic/transition, with - for a missing transition; for example,
        /// 2/2/1 is check 2 on topic 2 at transition 1. The ORDER BY fixes the array order for
        /// exact comparisons.
        /// </summary>
        private string[] Assignments()
        {
            using (var command = Connection.Database.CreateCommand())
            {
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

        /// <summary>
        /// For example, Assign("Wasser", "Offen-&gt;In Kontrolle", "Leitungen ohne Namen") sends
        /// SELECT "Themen/Wasser" "tSCmbBxJobStates=Offen-&gt;In Kontrolle" TICK "Prüfer/Leitungen
        /// ohne Namen" after the prefix: the topic first, then the transition, then the ticks.
        /// </summary>
        private void Assign(string topic, string transition, params string[] checks) =>
            session.Execute(Page + $"SELECT \"Themen/{topic}\" \"tSCmbBxJobStates={transition}\" " + string.Join(" ", checks.Select(c => $"TICK \"Prüfer/{c}\"")));

        [Fact]
        public void TheDataModelUpdateCreatesTheAssignmentTable()
        {
            // The update logs its step to output and leaves the new table empty.
            Assert.Contains("2.0.0: structure", output.ToString());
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

            // With the stored version set back to 1.0.0, the step from 1 runs again. The row for
            // state 2 becomes one row for each of transitions 1 and 4, and the row for state 1
            // becomes one row for transition 3. No trigger is left in the database, including the
            // one added above.
            session.Execute("DATAMODELUPDATE");

            Assert.Equal(new[] { "1/1/1", "1/1/4", "3/2/3" }, Assignments());
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'trigger'";
                Assert.Equal(0L, command.ExecuteScalar());
            }
        }

        [Fact]
        public void TickingACheckAssignsItAndItsChildChecksToTheTopicAndTransition()
        {
            // Schieber is a group, so ticking it assigns the group (check 2) and its child check
            // (3), both to topic 2 at transition 1.
            Assign("Wasser/Wasser Details", "Offen->In Kontrolle", "Schieber");
            Assert.Equal(new[] { "2/2/1", "3/2/1" }, Assignments());

            // Unticking the group removes the whole subtree's assignments; the other transition shows none ticked.
            session.Execute(Page + "SELECT \"Themen/Wasser/Wasser Details\" \"tSCmbBxJobStates=Offen->In Kontrolle\" TICK \"Prüfer/Schieber\" \"tSCmbBxJobStates=In Kontrolle->Live\"");
            Assert.Empty(Assignments());
        }

        [Fact]
        public void TicksWithoutASelectedTopicAssignNothing()
        {
            // No SELECT comes before the TICK, so no topic is chosen.
            session.Execute(Page + "TICK \"Prüfer/Leitungen ohne Namen\"");

            Assert.Empty(Assignments());
        }

        [Fact]
        public void AChangeOfTheWholeJobIsCancelledWhileAnAssignedCheckFindsFeaturesAndTheReportListsThem()
        {
            Assign("Wasser", "Offen->In Kontrolle", "Leitungen ohne Namen");
            session.Execute("JOB 7");

            // Moves the whole job to state 2; PipeName finds pipes 5 and 8 on WATER, so the change
            // is cancelled and every topic stays at state 1.
            session.Execute("JOBSTATE 7 2");

            var text = output.ToString();
            Assert.Contains("Der Statuswechsel wurde wegen Prüffehlern abgebrochen.", text);
            Assert.Contains("Job Mutation 7: the change to In Kontrolle was cancelled", text);
            // Line ends are normalised to \n before the indented check tree is matched.
            Assert.Contains("  Prüfprotokoll für Mutation 7 erzeugen\n    PipeName\n      WA_PIPE FID: 5\n      WA_PIPE FID: 8", text.Replace("\r", ""));
            Assert.All(Connection.Jobs[7].JobTopics, t => Assert.Equal(1L, t.CurrentJobStateID));

            var report = Path.Combine(folder, "report.txt");
            // The report action writes tab-separated FID and feature class lines for the findings.
            session.Execute($"RESULTACTION TB_DATA_CHECKER_CREATE_REPORT {report}");
            var lines = File.ReadAllLines(report);
            Assert.Contains("FID:\tFeature Class:", lines);
            Assert.Equal(new[] { "5\tWA_PIPE", "8\tWA_PIPE" }, lines.Where(l => l.EndsWith("\tWA_PIPE")));
        }

        [Fact]
        public void AChangeGoesThroughWhenTheAssignedChecksFindNothing()
        {
            Assign("Wasser/Wasser Details", "Offen->In Kontrolle", "Schieber");

            // The Valves group finds nothing, so the change goes through, and both topics reach
            // state 2, WATER included even though it has no assignment.
            session.Execute("JOBSTATE 7 2");

            Assert.Contains("Job Mutation 7 is In Kontrolle", output.ToString());
            Assert.All(Connection.Jobs[7].JobTopics, t => Assert.Equal(2L, t.CurrentJobStateID));
        }

        [Fact]
        public void AChangeOfOneTopicRunsOnlyThatTopicsChecks()
        {
            Assign("Wasser", "Offen->In Kontrolle", "Leitungen ohne Namen");
            session.Execute("JOB 7");

            // Only WATER carries an assignment, so its change is cancelled while the change of
            // WATER_DETAIL goes through.
            session.Execute("JOBTOPICSTATE 7 WATER 2");
            session.Execute("JOBTOPICSTATE 7 WATER_DETAIL 2");

            var text = output.ToString();
            Assert.Contains("Topic WATER of job Mutation 7: the change to In Kontrolle was cancelled", text);
            Assert.Contains("Topic WATER_DETAIL of job Mutation 7 is In Kontrolle", text);
        }

        [Fact]
        public void ExportWritesTheAssignmentsByName()
        {
            Assign("Wasser", "Offen->In Kontrolle", "Leitungen ohne Namen");
            var file = Path.Combine(folder, "checkers.xml");

            // The export writes the check, the topic and both states by name rather than by ID.
            session.Execute(Page + $"tSBrnExport {file}");

            var config = new ConfigExchangeController(Connection).Read(file).JobCheckers.Single();
            Assert.Equal(new[] { "PipeName", "WATER", "Offen", "In Kontrolle" }, new[] { config.DataCheck, config.Topic, config.JobStateFrom, config.JobStateTo });
        }

        [Fact]
        public void ImportReplacingImportsTheValidAssignmentsAndNamesTheOthers()
        {
            Assign("Wasser", "In Kontrolle->Live", "Leitungen ohne Namen");
            var file = Path.Combine(folder, "in.xml");
            // Five entries: two valid ones, then an unknown topic, an Offen->Live transition that
            // does not exist, and an unknown check.
            File.WriteAllText(file, "<JobCheckerConfigList><JobCheckers>" + Config("PipeName", "WATER", "Offen", "In Kontrolle") + Config("ValveOnPipe", "WATER_DETAIL", "Offen", "In Kontrolle")
                + Config("PipeName", "NOTOPIC", "Offen", "In Kontrolle") + Config("PipeName", "WATER", "Offen", "Live") + Config("NoCheck", "WATER", "Offen", "In Kontrolle") + "</JobCheckers></JobCheckerConfigList>");

            // rdoReplace drops the In Kontrolle->Live assignment made above, leaving only the two
            // valid entries: 1/1/1 for PipeName on WATER and 3/2/1 for ValveOnPipe on
            // WATER_DETAIL.
            session.Execute(Page + $"tSBrnImport txtSelectedFile={file} rdoReplace btnOK");

            var text = output.ToString();
            Assert.Contains("Ein Thema NOTOPIC existiert nicht im System", text);
            Assert.Contains("Eine Statuswechsellinie Offen->Live existiert nicht im System", text);
            Assert.Contains("Ungültiger Prüfer NoCheck wurde ausgewählt.", text);
            Assert.Equal(new[] { "1/1/1", "3/2/1" }, Assignments());
        }

        [Fact]
        public void CheckingAnImportToAddNamesTheAssignmentsThereAreAlready()
        {
            Assign("Wasser", "Offen->In Kontrolle", "Leitungen ohne Namen");
            var file = Path.Combine(folder, "in.xml");
            File.WriteAllText(file, "<JobCheckerConfigList><JobCheckers>" + Config("PipeName", "WATER", "Offen", "In Kontrolle") + "</JobCheckers></JobCheckerConfigList>");

            // btnCheck only checks the file: it reports the entry that is already assigned and
            // writes nothing.
            session.Execute(Page + $"tSBrnImport txtSelectedFile={file} btnCheck");

            Assert.Contains("Für diesen Status-Übergang ist der Prüfer WATER schon eingetragen.", output.ToString());
            Assert.Equal(new[] { "1/1/1" }, Assignments());
        }

        /// <summary>
        /// Builds one JobCheckerConfig element whose ID is always 0; the check, the topic and both
        /// states are given by name.
        /// </summary>
        private static string Config(string check, string topic, string from, string to) =>
            $"<JobCheckerConfig><DataCheck>{check}</DataCheck><ID>0</ID><JobStateFrom>{from}</JobStateFrom><JobStateTo>{to}</JobStateTo><Topic>{topic}</Topic></JobCheckerConfig>";
    }
}
