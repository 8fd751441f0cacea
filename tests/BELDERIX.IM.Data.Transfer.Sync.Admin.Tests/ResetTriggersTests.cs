/*
 * Tests the ResetTriggers check against a throw-away SQLite file whose only feature table is
 * WA_PIPE and whose TB_SETTINGS row sets OI_SYNC_CONNECTIONTYPE to the role passed in. Each test
 * starts a host session on that file. Every analysis goes through a newly built check bound to the
 * session's document, so the second analysis after Fix sees only what Fix wrote to the database.
 */
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.DBMaintenance;
using Belderix.Host;
using BELDERIX.IM.Data.Transfer.Sync.Admin.OneClickMaintenance;
using BELDERIX.IM.Data.Transfer.Sync.ObjectRules;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.Data.Transfer.Sync.Admin.Tests
{
    /// <summary>
    /// The check runs on the host's document: a slave (role 2 in TB_SETTINGS) with one feature
    /// class, WA_PIPE. The host itself runs only supported checks, and the licence check refuses
    /// here, so the tests call the check past it, as the host would.
    /// </summary>
    public class ResetTriggersTests
    {
        private readonly StringWriter output = new StringWriter();

        private HostSession OpenHost(string role)
        {
            var file = Path.Combine(Path.GetTempPath(), "h058_" + Path.GetRandomFileName() + ".sqlite");
            // The table and the settings row are written before Start, because the session then
            // opens this same file as its document.
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var command = new SqliteCommand("CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, NAME TEXT);" +
                "CREATE TABLE TB_SETTINGS (ITEMTHEMA TEXT, ITEMKEY TEXT, ITEMVALUE TEXT, USER_ID TEXT);" +
                $"INSERT INTO TB_SETTINGS VALUES ('OI_SYNC', 'OI_SYNC_CONNECTIONTYPE', '{role}', 'ALL');", database))
            {
                database.Open();
                command.ExecuteNonQuery();
            }
            var session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(ResetTriggers).Assembly.Location, typeof(SyncFeatureRules).Assembly.Location });
            session.Start(file);
            return session;
        }

        private static ResetTriggers Analyzed(HostSession session)
        {
            // Document and Connection must be set before Analyze, which fills Results for this
            // instance only.
            var check = new ResetTriggers { Document = session.Document, Connection = session.Document.Connection };
            check.Analyze(new ConsoleStatusDisplay(false));
            return check;
        }

        [Fact]
        public void FixAddsTheMissingRulesAndActivatesTheInactiveOne()
        {
            var session = OpenHost("2");
            var pipes = session.Document.Connection.FeatureClasses["WA_PIPE"];
            var rules = session.Document.Connection.RuleDefs;
            // Only the before-delete rule is attached to WA_PIPE, with false as the second
            // argument. The analysis then reports insert and update as missing and delete as
            // inactive, in that order.
            session.Document.Connection.RuleBases.Add(rules.First(r => r.Name == SyncFeatureRules.BeforeDelete), false, pipes);

            var check = Analyzed(session);
            Assert.Equal(new[] { "BeforeInsertMissing", "BeforeUpdateMissing", "BeforeDeleteInactive" }, check.Results.Select(r => r.Issue.ToString()));
            ((IFixable)check).Fix(new ConsoleStatusDisplay(false));

            // A new check that finds nothing, together with exactly three rules that are all
            // active, shows that Fix added two rules and activated one without adding duplicates.
            Assert.Empty(Analyzed(session).Results);
            Assert.True(pipes.RuleBases.Count() == 3 && pipes.RuleBases.All(r => r.Active));
        }

        [Fact]
        public void OnlyASyncDatabaseIsChecked()
        {
            // With role 1 the check reports nothing, although WA_PIPE carries no rules at all.
            Assert.Empty(Analyzed(OpenHost("1")).Results);
        }

        [Fact]
        public void TheHostRunsTheCheckOnlyWithALicence()
        {
            // This test runs the check by name through the host instead of calling it directly,
            // and the refusal can be seen only in the written output.
            OpenHost("2").RunDatabaseCheck(new[] { "ResetTriggers" });

            Assert.Contains("The check is not supported for this document.", output.ToString());
        }
    }
}
