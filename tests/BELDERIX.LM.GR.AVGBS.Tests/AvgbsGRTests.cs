/*
 * Runs the AV-GBS batch export in a host session that has the plug-in's assembly loaded, on a
 * database filled from two embedded SQL scripts, and checks the XML files the batch writes. The
 * constructor starts the session without a document file, runs Document.sql and then Canton.sql on
 * the session's connection, switches to an Oracle schema with a fresh user name, and creates an
 * empty output folder. Every test goes through Export, which runs the batch, requires the success
 * text and returns the one matching file. Dispose deletes the folder with everything the batch
 * wrote.
 */
using System;
using System.IO;
using BELDERIX.IM.CH.AVGBS;
using Belderix.Host;
using Xunit;

namespace BELDERIX.LM.GR.AVGBS.Tests
{
    /// <summary>
    /// 041's AV-GBS in the host on 041's test document with the Graubünden columns and rows, as the Oracle
    /// schema of a user of its own; TB_SETTINGS names the implementation "GR", so 041 picks this part's
    /// factories from the *.avgbs list beside it.
    /// </summary>
    public class AvgbsGRTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// The Guid in "N" format is 32 hex digits without dashes, so each test instance writes
        /// into a folder of its own.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));

        public AvgbsGRTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(AVGBSDocPlugin).Assembly.Location });
            session.Start(null);
            // The two scripts run in this order, each as one command on the session's own
            // connection.
            foreach (var name in new[] { "Document.sql", "Canton.sql" })
            {
                using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream(name)))
                using (var command = session.Document.Connection.Database.CreateCommand())
                {
                    command.CommandText = sql.ReadToEnd();
                    command.ExecuteNonQuery();
                }
            }
            // The "U" prefix plus 32 hex digits gives a user name that starts with a letter and
            // differs for every test instance.
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        public void Dispose() => Directory.Delete(folder, true);

        private string Export(string parameters, string pattern)
        {
            // OutputFileName is the folder plus a trailing separator, so the batch picks the file
            // names itself and Export finds the file by pattern.
            session.Execute("BATCH AVGBSBatchExecuter " + parameters + " OutputFileName=" + folder + Path.DirectorySeparatorChar);
            // The captured output holds everything the session has written since it started, so
            // this check only finds the text somewhere in it.
            Assert.Contains("erfolgreich abgeschlossen", output.ToString());
            // Assert.Single fails on zero or several matching files; carriage returns are dropped
            // so the expected snippets, written with "\n", match whatever line endings the file
            // has.
            return File.ReadAllText(Assert.Single(Directory.GetFiles(folder, pattern))).Replace("\r", string.Empty);
        }

        [Fact]
        public void BatchExportsPropertyDescriptionsUnderTheMunicipalitysFileName()
        {
            // One of the two real estates, in municipality 261: a partial ("Teil") delivery.
            var xml = Export("OperationMode=2", "261_Grundstuecksbeschrieb_Teil_*.xml");

            // 812.46 m2 rounded to whole metres; land cover with the canton's labels.
            Assert.Contains("<Flaechenmass>812</Flaechenmass>", xml);
            // The spaces after each "\n" must match the file's indentation exactly.
            Assert.Contains("<Art>befestigt.Trottoir</Art>\n            <Flaechenmass>692.42</Flaechenmass>\n            <ArtBezeichnung>Trottoir</ArtBezeichnung>", xml);
        }

        [Fact]
        public void BatchExportsTheAreaABuildingRightTakesOfTheBuildingRightItLiesIn()
        {
            // Building right 111 (level 2, 100 m2) lies inside building right 110 (level 1, 2500 m2).
            using (var command = session.Document.Connection.Database.CreateCommand())
            {
                // The AREA_NOMINAL columns are added first because each insert supplies one more
                // value for them. Polygon 210 runs from (200,0) to (250,50), 50 by 50 = 2500 m2,
                // and polygon 211 from (210,10) to (220,20), 10 by 10 = 100 m2, which lies wholly
                // inside it.
                command.CommandText = @"ALTER TABLE LM_OW_DPR ADD AREA_NOMINAL REAL; ALTER TABLE LM_IS_DPR_ESTATE ADD AREA_NOMINAL REAL;
                    INSERT INTO LM_OW_PROPERTY VALUES (110, '110', NULL, 1, 4, 1, NULL, NULL), (111, '111', NULL, 1, 4, 1, NULL, NULL);
                    INSERT INTO LM_OW_DPR VALUES (210, 110, 1, 2500, 'POLYGON ((200 0, 250 0, 250 50, 200 50, 200 0))', 2500), (211, 111, 2, 100, 'POLYGON ((210 10, 220 10, 220 20, 210 20, 210 10))', 100);
                    INSERT INTO LM_IS_DPR_ESTATE VALUES (210, 300, 2500, 2500);";
                // Each table is created empty with the same four columns; its statement is
                // appended to the command text, so a single call runs everything.
                foreach (var table in new[] { "LM_IS_DPR_LOCALNA", "LM_IS_DPR_MUNICIP", "LM_IS_DPR_PCP", "LM_IS_DPR_PLAN", "LM_IS_DPR_SO_LINE", "LM_IS_DPR_SO_POIN", "LM_IS_DPR_SURFACE", "LM_IS_DPR_SURF_PR", "LM_IS_SO_SURF_DPR" })
                {
                    command.CommandText += $" CREATE TABLE {table} (FID_PRIM INTEGER, FID_SEC INTEGER, AREA REAL, AREA_NOMINAL REAL);";
                }
                command.ExecuteNonQuery();
            }

            // PropertyFids=111 limits the export to the inner building right, whose expected
            // output references 110 and keeps the 100 m2 area.
            var xml = Export("OperationMode=4 PropertyFids=111", "261_Grundstuecksbeschrieb_Teil_*.xml");

            Assert.Contains("<flaeche REF=\"x111\" />\n        <liegt_auf REF=\"x110\" />\n        <Flaechenmass>100</Flaechenmass>", xml);
        }

        [Fact]
        public void BatchExportsThePendingJobUnderItsNumberDomainAndIdentification()
        {
            // The file name pattern starts with the number domain's digits and contains the job's
            // identification.
            var xml = Export("OperationMode=5 JobId=7", "0200000042_Mutation_M1234_*.xml");

            // The identification is "ZH" followed by the same ten digits as in the file name.
            Assert.Contains("<NBIdent>ZH0200000042</NBIdent>", xml);
        }
    }
}
