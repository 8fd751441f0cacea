/*
 * Each test starts a host session on an empty document, loads the assembly holding AVGBSDocPlugin,
 * runs the embedded scripts Document.sql and Canton.sql against the document's database, and
 * switches to a schema name unique to the test instance. Export then runs the AVGBSBatchExecuter
 * batch with the given parameters and writes into a temporary folder of its own. It checks that
 * the success text reached the output and returns the single file that matches the name pattern.
 * Dispose removes that folder together with everything the batch wrote.
 */
using System;
using System.IO;
using BELDERIX.IM.CH.AVGBS;
using Belderix.Host;
using Xunit;

namespace BELDERIX.LM.AG.AVGBS.Tests
{
    /// <summary>
    /// 041's AV-GBS in the host on 041's test document with the Aargau columns and rows, as the Oracle
    /// schema of a user of its own; TB_SETTINGS names the implementation "AG", so 041 picks this part's
    /// factories from the *.avgbs list beside it.
    /// </summary>
    public class AvgbsAGTests : IDisposable
    {
        /// <summary>
        /// Collects everything the host writes, so Export can look for the success text and
        /// assertions can search the whole log.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, and
        /// Assert.Single in Export sees only that test's export.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));

        public AvgbsAGTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(AVGBSDocPlugin).Assembly.Location });
            session.Start(null);
            // The two scripts run in this order, each as a single command text.
            foreach (var name in new[] { "Document.sql", "Canton.sql" })
            {
                using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream(name)))
                using (var command = session.Document.Connection.Database.CreateCommand())
                {
                    command.CommandText = sql.ReadToEnd();
                    command.ExecuteNonQuery();
                }
            }
            // Gives each test instance a fresh schema name through the host command, built from a
            // new GUID.
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        public void Dispose() => Directory.Delete(folder, true);

        private string Export(string parameters, string pattern)
        {
            // The trailing directory separator makes OutputFileName name the folder, so the batch
            // picks the file name itself; the tests find it by a wildcard pattern.
            session.Execute("BATCH AVGBSBatchExecuter " + parameters + " OutputFileName=" + folder + Path.DirectorySeparatorChar);
            Assert.Contains("erfolgreich abgeschlossen", output.ToString());
            // Carriage returns are stripped so the expected fragments, written with \n and exact
            // indentation, match whatever line endings the writer used; Assert.Single fails on
            // zero or several matches.
            return File.ReadAllText(Assert.Single(Directory.GetFiles(folder, pattern))).Replace("\r", string.Empty);
        }

        [Fact]
        public void BatchExportsPropertyDescriptionsUnderTheNumberDomainsFileName()
        {
            // One of the two real estates: a partial ("teil") delivery of number domain ZH0200000042.
            var xml = Export("OperationMode=2", "ZH0200000042_teil_GSBA_*.xml");

            Assert.Contains("<EGRID>CH123456789012</EGRID>\n            <Nummer>100</Nummer>\n            <SubKreis>ZH0200000042</SubKreis>", xml);
            Assert.Contains("<Art>befestigt.Trottoir</Art>\n            <Flaechenmass>692.42</Flaechenmass>", xml);
        }

        [Fact]
        public void BatchExportsASketchControlPointOfTheRealEstateAsAnOtherRemark()
        {
            // Links real estate 300 to a new control point 950 before the export; the test expects
            // that point's '4711' as a remark of kind "andere".
            using (var command = session.Document.Connection.Database.CreateCommand())
            {
                command.CommandText = "INSERT INTO LM_CP_PCP VALUES (950, 2, '4711'); INSERT INTO LM_IS_ESTATE_PCP VALUES (300, 950, 0)";
                command.ExecuteNonQuery();
            }

            var xml = Export("OperationMode=2", "ZH0200000042_teil_GSBA_*.xml");

            Assert.Contains("<Art>andere</Art>\n        <Bemerkung>4711</Bemerkung>", xml);
        }

        [Fact]
        public void BatchExportsThePendingJobWithItsLegalizationDateAndRoundedSegments()
        {
            // Mode 5 with a job id writes an AVMUT file whose name carries M1234, unlike the
            // "teil" file of mode 2.
            var xml = Export("OperationMode=5 JobId=7", "ZH0200000042_M1234_AVMUT_*.xml");

            Assert.Contains("<EndeTechnBereit>2026-11-20</EndeTechnBereit>", xml);
            Assert.Contains("<SubKreis>ZH0200000042</SubKreis>\n              </GB2AV.GrundstueckNummer>\n            </von>\n            <Flaechenmass>26</Flaechenmass>", xml);
        }
    }
}
