/*
 * Runs the AV-GBS batch executer in a host session and checks what it produces. The session's
 * document is filled from two embedded SQL scripts and then switched to an Oracle schema with a
 * random user name. Each test instance owns a temp folder that the constructor creates and Dispose
 * deletes with its contents. Export writes into that folder and reads back the single file
 * matching a pattern, while the import test reads the resulting rows with SQL.
 */
using System;
using System.IO;
using BELDERIX.IM.CH.AVGBS;
using Belderix.Host;
using Xunit;

namespace BELDERIX.LM.SG.AVGBS.Tests
{
    /// <summary>
    /// 041's AV-GBS in the host on 041's test document with the St. Gallen columns and rows, as the Oracle
    /// schema of a user of its own; TB_SETTINGS names the implementation "SG", so 041 picks this part's
    /// factories from the *.avgbs list beside it.
    /// </summary>
    public class AvgbsSGTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// The GUID in "N" form is 32 hex digits without hyphens, so each test instance writes to a
        /// folder of its own.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));

        public AvgbsSGTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(AVGBSDocPlugin).Assembly.Location });
            session.Start(null);
            foreach (var name in new[] { "Document.sql", "Canton.sql" })
            {
                // Each embedded script is read whole and run as a single command; an unknown
                // resource name gives a null stream, and the StreamReader constructor then throws.
                using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream(name)))
                using (var command = session.Document.Connection.Database.CreateCommand())
                {
                    command.CommandText = sql.ReadToEnd();
                    command.ExecuteNonQuery();
                }
            }
            // The schema name is "U" plus a fresh GUID, so each instance runs under a user name no
            // other instance uses.
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        public void Dispose() => Directory.Delete(folder, true);

        private string Export(string parameters, string pattern)
        {
            // The output name ends in a directory separator, so the executer is handed a folder;
            // the file names come from the export, which is why callers pass a glob pattern.
            session.Execute("BATCH AVGBSBatchExecuter " + parameters + " OutputFileName=" + folder + Path.DirectorySeparatorChar);
            // The log holds everything the session wrote since construction, so this only shows
            // that some run reported success.
            Assert.Contains("erfolgreich abgeschlossen", output.ToString());
            // Assert.Single fails on zero or several matching files; carriage returns are stripped
            // so the expected fragments, written with \n, match either line ending.
            return File.ReadAllText(Assert.Single(Directory.GetFiles(folder, pattern))).Replace("\r", string.Empty);
        }

        [Fact]
        public void BatchExportsPropertyDescriptionsWithTheSectorAsSubDistrict()
        {
            var xml = Export("OperationMode=2", "SG261_Teil_*.xml");

            Assert.Contains("<Flaechenmass>812</Flaechenmass>", xml);
            // Number and sub-district must be neighbouring elements at exactly this indentation,
            // so a change in element order or indent breaks the check.
            Assert.Contains("<Nummer>100</Nummer>\n            <SubKreis>Jona</SubKreis>", xml);
        }

        [Fact]
        public void BatchExportsThePendingJobAsProjectMutation()
        {
            var xml = Export("OperationMode=5 JobId=7", "ZH0200000042_M1234_*.xml");

            Assert.Contains("<istProjektMutation>Projekt</istProjektMutation>", xml);
            // The fragment runs from the end of the "von" property block to the next area element,
            // tying the sub-district to the mutation's source property.
            Assert.Contains("<SubKreis>Jona</SubKreis>\n              </GB2AV.GrundstueckNummer>\n            </von>\n            <Flaechenmass>26</Flaechenmass>", xml);
        }

        [Fact]
        public void PartialOwnershipDeliveryReplacesTheDeliveredPropertysRecords()
        {
            var file = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "avgbs-sg-tests", "SG_Eigentum_Teil_1.xml");
            session.Execute("BATCH AVGBSBatchExecuter OperationMode=7 InputFileName=" + file);
            // The second import of the same file is what the row counts below test; a duplicate
            // would show up there.
            session.Execute("BATCH AVGBSBatchExecuter OperationMode=7 InputFileName=" + file);

            using (var command = session.Document.Connection.Database.CreateCommand())
            {
                // The person is found again by its TID, the property and its right are replaced.
                command.CommandText = "select (select group_concat(NAME || ':' || PERSON_IDENT) from AVGBS_PERSON) || '|' || (select group_concat(PROPERTY_NUMBER || ':' || DISTRICT) from AVGBS_PROPERTY) || '|' || (select count(*) from AVGBS_PERSON_OWNERSHIP)";
                // group_concat joins rows with commas, so one person, one property and one
                // ownership row give "Muster:p1|100:ZH0200000042|1"; a duplicate person would add
                // ",Muster:p1" and a duplicate right would make the count 2.
                Assert.Equal("Muster:p1|100:ZH0200000042|1", command.ExecuteScalar());
            }
        }
    }
}
