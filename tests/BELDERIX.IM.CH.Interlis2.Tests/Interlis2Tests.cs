/*
 * Runs the INTERLIS 2 plug-in's host commands on a new host session per test and checks what they
 * leave behind: the configuration tables, the XTF file and its log, the registered command and the
 * captured output. The constructor loads the plug-in assembly, starts the session and creates
 * WA_PIPE with two pipes. Most tests then call Configure, which must run DATAMODELUPDATE before
 * inserting the configuration rows, because those INSERTs target the IL2_ tables that the update
 * creates. BatchExport writes Xtf and Log into one temporary folder per test, and Dispose removes
 * that folder after stopping the session.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.Interlis2.Configuration;
using BELDERIX.IM.CH.Interlis2.DocumentPlugIns;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.CH.Interlis2.Tests
{
    /// <summary>
    /// The INTERLIS 2 jobs started from the host on a document with the export configuration of
    /// model "Wasser" (topic "Leitungen", table "Leitung" on WA_PIPE with the text "Name" and the
    /// polyline "Verlauf") and pipes 10 (TID T1) and 11 (no TID).
    /// </summary>
    public class Interlis2Tests : IDisposable
    {
        /// <summary>
        /// The statements are positional INSERTs, so each value list must follow the column order
        /// of the IL2_ tables as DATAMODELUPDATE creates them. The text attribute carries an empty
        /// query, while the polyline attribute carries its own query returning FID and GEOM of
        /// WA_PIPE.
        /// </summary>
        private const string Configuration = @"
            INSERT INTO IL2_MODEL VALUES (1, 1, 'Wasser (1.0)', 'Gen Wasser', 'Wasser', 'http://models.example.ch', '1.0', 1, '1');
            INSERT INTO IL2_TOPIC VALUES (1, 1, 1, 'Leitungen', 1, 'WA');
            INSERT INTO IL2_TABLE VALUES (1, 1, 'WA_PIPE', 'Leitung', 1, NULL, 0, NULL, 'SELECT FID, TID, NAME FROM WA_PIPE', 1);
            INSERT INTO IL2_ATTRIBUTE VALUES (1, 1, '', 'Name', NULL, NULL, 1, 'TEXT', 0, '', 1);
            INSERT INTO IL2_ATTRIBUTE VALUES (2, 1, '', 'Verlauf', '0.000', NULL, 1, 'POLYLINE2D', 0, 'SELECT F.FID, F.GEOM FROM WA_PIPE F', 2);";

        /// <summary>
        /// Everything the host writes collects here, so tests can search it for messages such as
        /// the admin preview's refusal.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// A GUID in the name keeps runs from sharing out.xtf and out.log.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "i2tests-" + Guid.NewGuid().ToString("N"));

        public Interlis2Tests()
        {
            Directory.CreateDirectory(folder);
            session = new HostSession(output);
            // The assembly is loaded before Start, so the document plug-in is already present when
            // the session starts. TheExportCommandIsRegisteredWhileTheDocumentIsOpen relies on its
            // command being registered without any further step.
            session.LoadAssemblies(new[] { typeof(Interlis2DocPlugIn).Assembly.Location });
            session.Start(null);
            // Pipe 11 has a NULL TID, which is the case that makes the export build a TID of its
            // own.
            Sql(@"CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, GEOM LINE, NAME TEXT, TID TEXT);
                  INSERT INTO WA_PIPE VALUES (10, 'LINESTRING (1 1, 2 2.5)', 'Haupt', 'T1'), (11, 'LINESTRING (5 5, 6 6)', 'Neben', NULL);");
        }

        /// <summary>
        /// The folder is deleted last and recursively, together with whatever the export wrote into
        /// it.
        /// </summary>
        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
            Directory.Delete(folder, true);
        }

        private TBConnection Connection => session.Document.Connection;

        private string Xtf => Path.Combine(folder, "out.xtf");

        private string Log => Path.Combine(folder, "out.log");

        /// <summary>
        /// The statements run straight on the document's SQLite database, without going through a
        /// host command.
        /// </summary>
        private void Sql(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        private void Configure()
        {
            Assert.True(session.Execute("DATAMODELUPDATE"));
            Sql(Configuration);
        }

        /// <summary>
        /// The test fails if the host reports the batch command as not executed. The default model
        /// "Wasser" is the only one the configuration holds.
        /// </summary>
        private void BatchExport(string model = "Wasser") =>
            Assert.True(session.Execute($"BATCH BatchExport IliModelName={model} OutFile={Xtf} LogFile={Log}"));

        [Fact]
        public void DataModelUpdateCreatesTheConfigurationTables()
        {
            Assert.True(session.Execute("DATAMODELUPDATE"));

            Assert.All(new[] { "IL2_MODEL", "IL2_TOPIC", "IL2_TABLE", "IL2_ATTRIBUTE" }, t => Assert.True(Connection.ExistsTable(t), t));
        }

        [Fact]
        public void BatchExportWritesTheFeaturesOfTheModelToTheXtfFile()
        {
            Configure();

            BatchExport();

            var xtf = File.ReadAllText(Xtf);
            Assert.Contains("<MODEL NAME=\"Wasser\" VERSION=\"1.0\" URI=\"http://models.example.ch\" />", xtf);
            Assert.Contains("<Wasser.Leitungen.Leitung TID=\"T1\">", xtf);
            Assert.Contains("<Name>Haupt</Name>", xtf);
            // Pipe 10's end point (2 2.5) must come out as C1 2.000 and C2 2.500, that is, with
            // three decimals.
            Assert.Contains("<C1>2.000</C1>", xtf);
            Assert.Contains("<C2>2.500</C2>", xtf);
            // Pipe 11 has no TID: it gets one made of the table's sort order and its FID.
            Assert.Contains("<Wasser.Leitungen.Leitung TID=\"ch152ck800100011\">", xtf);
            // Without a sender, the log is expected to contain ERROR.
            // TheSenderOfTheOptionPageIsTheSenderOfTheExport expects no ERROR once a sender is
            // set.
            Assert.Contains("ERROR", File.ReadAllText(Log));
        }

        [Fact]
        public void BatchExportWritesCoordinatesWithADecimalPointUnderACommaCulture()
        {
            Configure();
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The original culture is restored in finally, so later tests on this thread are not
            // run under de-DE.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                BatchExport();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // Under de-DE, 2.5 would format as 2,500, so this check proves the coordinates are
            // written independently of the thread culture.
            Assert.Contains("<C2>2.500</C2>", File.ReadAllText(Xtf));
        }

        [Fact]
        public void BatchExportWritesEachRingOfASurfaceAsABoundaryAndSkipsOpenRings()
        {
            Configure();
            // Zone 20 has a closed outer ring and a closed hole. Zone 21's ring ends at 5 5
            // instead of returning to 0 0, so it is open.
            Sql(@"CREATE TABLE WA_ZONE (FID INTEGER PRIMARY KEY, GEOM POLYGON, TID TEXT);
                  INSERT INTO WA_ZONE VALUES (20, 'POLYGON ((0 0, 10 0, 10 10, 0 0), (1 1, 2 1, 2 2, 1 1))', 'Z1'), (21, 'POLYGON ((0 0, 5 0, 5 5))', 'Z2');
                  INSERT INTO IL2_TABLE VALUES (2, 1, 'WA_ZONE', 'Zone', 1, NULL, 0, NULL, 'SELECT FID, TID FROM WA_ZONE', 2);
                  INSERT INTO IL2_ATTRIBUTE VALUES (3, 1, '', 'Flaeche', '0.0', NULL, 2, 'SURFACE2D', 0, 'SELECT F.FID, F.GEOM FROM WA_ZONE F', 1);");

            BatchExport();

            var xtf = File.ReadAllText(Xtf);
            var zone1 = xtf.Substring(xtf.IndexOf("TID=\"Z1\""));
            zone1 = zone1.Substring(0, zone1.IndexOf("</Wasser.Leitungen.Zone>"));
            // Splitting on the tag yields one piece more than there are tags: two BOUNDARY tags
            // give three pieces, and Length - 1 is 2.
            Assert.Equal(2, zone1.Split(new[] { "<BOUNDARY>" }, StringSplitOptions.None).Length - 1);
            var zone2 = xtf.Substring(xtf.IndexOf("TID=\"Z2\""));
            Assert.DoesNotContain("<BOUNDARY>", zone2.Substring(0, zone2.IndexOf("</Wasser.Leitungen.Zone>")));
        }

        [Fact]
        public void BatchExportOfAModelWithoutConfigurationWritesNothing()
        {
            Configure();

            BatchExport("Abwasser");

            // No IL2_MODEL row names Abwasser, and the file must not be created at all.
            Assert.False(File.Exists(Xtf));
        }

        [Fact]
        public void TheSenderOfTheOptionPageIsTheSenderOfTheExport()
        {
            Configure();

            Assert.True(session.Execute("OPTIONS SettingsOptionPage Sender=Werke"));
            BatchExport();

            Assert.Contains("SENDER=\"Werke\"", File.ReadAllText(Xtf));
            Assert.DoesNotContain("ERROR", File.ReadAllText(Log));
        }

        [Fact]
        public void TheExportCommandIsRegisteredWhileTheDocumentIsOpen()
        {
            Assert.True(session.CommandRegistry.Contains("GB_EXPORTINTERLIS2DATA"));
            Assert.True(session.CommandRegistry.CommandMap.ContainsKey("GB_EXPORTINTERLIS2DATA"));

            session.Stop();

            Assert.False(session.CommandRegistry.Contains("GB_EXPORTINTERLIS2DATA"));
        }

        [Fact]
        public void TheSelectionMenuOffersTheExportButRefusesItInTheAdminPreview()
        {
            session.Document.IsAdminPreview = true;

            Assert.True(session.Execute("DOCMENU SelectionTool \"Doc Context Menu Belderix Export Title/Doc Context Menu Export Item Title\" OK"));

            // The output must contain norlavan21005msg and must not contain the fly-in line.
            Assert.Contains("norlavan21005msg", output.ToString());
            Assert.DoesNotContain("Workflow fly-in shows", output.ToString());
        }

        [Fact]
        public void TheExportFormOpensOnlyWhenTheConfigurationTablesCanBeRead()
        {
            var plugIn = session.DocumentPlugIns.OfType<Interlis2DocPlugIn>().Single();
            using (new DialogAnswerer(output))
            {
                // Before Configure, no IL2_ tables exist. The failing check's report, written to
                // output while DialogAnswerer is active, must name IL2_MODEL.
                Assert.False(plugIn.CheckIliTablesPrivileges());
            }
            Assert.Contains("IL2_MODEL", output.ToString());

            Configure();
            Assert.True(plugIn.CheckIliTablesPrivileges());
        }
    }
}
