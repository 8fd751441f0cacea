/*
 * Drives the AV-GBS batch export through the host and checks the XML files it writes. The document
 * is built from two embedded SQL scripts and then switched to a fresh Oracle schema. Export issues
 * the batch command with the given parameters and writes into a temporary folder of the test
 * instance. It then requires the success text in the output and returns the single file that
 * matches the expected name pattern, with carriage returns removed. Dispose deletes the folder and
 * its files.
 */
using System;
using System.IO;
using BELDERIX.IM.CH.AVGBS;
using Belderix.Host;
using Xunit;

namespace BELDERIX.LM.ZH.AVGBS.Tests
{
    /// <summary>
    /// 041's AV-GBS in the host on 041's test document with the Zürich columns and rows, as the Oracle
    /// schema of a user of its own; TB_SETTINGS names the implementation "ZH", so 041 picks this part's
    /// factories from the *.avgbs list beside it.
    /// </summary>
    public class AvgbsZHTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// Unique per test instance, so the folder starts empty and Export's single-file check only
        /// sees this test's output.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));

        public AvgbsZHTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(AVGBSDocPlugin).Assembly.Location });
            session.Start(null);
            // Document.sql runs first and Canton.sql second, on top of the base document, both
            // before the schema switch.
            foreach (var name in new[] { "Document.sql", "Canton.sql" })
            {
                using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream(name)))
                using (var command = session.Document.Connection.Database.CreateCommand())
                {
                    command.CommandText = sql.ReadToEnd();
                    command.ExecuteNonQuery();
                }
            }
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        public void Dispose() => Directory.Delete(folder, true);

        private string Export(string parameters, string pattern)
        {
            // OutputFileName ends in a separator and carries only the folder. The file names
            // checked by the tests are chosen by the export.
            session.Execute("BATCH AVGBSBatchExecuter " + parameters + " OutputFileName=" + folder + Path.DirectorySeparatorChar);
            Assert.Contains("erfolgreich abgeschlossen", output.ToString());
            // Assert.Single fails when the pattern matches no file or more than one. Removing \r
            // lets tests compare text regardless of line endings.
            return File.ReadAllText(Assert.Single(Directory.GetFiles(folder, pattern))).Replace("\r", string.Empty);
        }

        [Fact]
        public void BatchExportsPropertyDescriptionsUnderTheNumberDomainsFileName()
        {
            // Property 100 is the only real estate of number domain ZH0200000042: "Alle".
            var xml = Export("OperationMode=2", "ZH0200000042_Grundstuecksbeschrieb_Alle_*.xml");

            // Building number: the district's last three digits and the insurance number padded to five.
            Assert.Contains("<Nummer>56700012</Nummer>", xml);
        }

        [Fact]
        public void PropertiesOfAnAllowedNumberDomainAloneAreExportedUnderItsName()
        {
            using (var command = session.Document.Connection.Database.CreateCommand())
            {
                // Renumbering domain 700 gives the identification ZH0200009051, which then names
                // the file.
                command.CommandText = "UPDATE LM_ND_NUMBER_DOMAIN SET NUMBERND = '0200009051' WHERE FID = 700";
                command.ExecuteNonQuery();
            }

            Export("OperationMode=2", "ZH0200009051_Grundstuecksbeschrieb_Alle_*.xml");
        }

        [Fact]
        public void BatchExportsThePendingJobUnderItsNumberDomainAndIdentification()
        {
            // Mode 5 with job 7 exports that job. The file name joins the domain, 'Mutation' and
            // the job's identification M1234.
            var xml = Export("OperationMode=5 JobId=7", "ZH0200000042_Mutation_M1234_*.xml");

            Assert.Contains("<NBIdent>ZH0200000042</NBIdent>", xml);
        }

        [Fact]
        public void PropertiesOfSeveralNumberDomainsAreNotExportedTogether()
        {
            using (var command = session.Document.Connection.Database.CreateCommand())
            {
                // Moves property 101 to a second domain and queues it for export, so one run would
                // cover two domains.
                command.CommandText = "INSERT INTO LM_ND_NUMBER_DOMAIN VALUES (701, 1, '0200000043'); UPDATE LM_OW_PROPERTY SET FID_IDENTND = 701 WHERE FID = 101; INSERT INTO TB_AVGBS_PROP_EXPORT VALUES (2, 101, NULL, 0)";
                command.ExecuteNonQuery();
            }
            session.Execute("BATCH AVGBSBatchExecuter OperationMode=2 OutputFileName=" + folder + Path.DirectorySeparatorChar);

            // Both domains are named in the output, and no file is written.
            Assert.Contains("ZH0200000042, ZH0200000043", output.ToString());
            Assert.Empty(Directory.GetFiles(folder));
        }
    }
}
