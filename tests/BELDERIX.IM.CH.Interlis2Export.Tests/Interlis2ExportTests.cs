/*
 * Checks that the sender typed on the export option page is what the batch export later writes
 * into the XTF header, and that cancelled input, empty input or a refused licence leave the stored
 * sender unchanged. The constructor loads both plug-in assemblies before starting the session,
 * creates the configuration tables and fills one model, topic, table and text attribute, plus pipe
 * 10. SaveSender drives the page through its life cycle by hand. ExportedSender runs the batch
 * export and extracts the SENDER value from the written file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.Interlis2Export.Settings;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.CH.Interlis2Export.Tests
{
    /// <summary>
    /// 045's option page on a document with 044's export configuration of model "Wasser" (pipe 10
    /// of WA_PIPE in table "Leitung"); 044's batch export writes the sender the page stores. The
    /// licence server refuses, so the page is opened past its check.
    /// </summary>
    public class Interlis2ExportTests : IDisposable
    {
        /// <summary>
        /// The page's full type name is given to the OPTIONS command, through which the host opens
        /// the page itself and runs its licence check.
        /// </summary>
        private const string PageName = "BELDERIX.IM.CH.Interlis2Export.Settings.SettingsOptionPage";
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// The log goes beside this file as xtf + ".log", and Dispose deletes both files.
        /// </summary>
        private readonly string xtf = Path.Combine(Path.GetTempPath(), "i2export-" + Guid.NewGuid().ToString("N") + ".xtf");

        public Interlis2ExportTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(Interlis2.DocumentPlugIns.Interlis2DocPlugIn).Assembly.Location, typeof(SettingsOptionPage).Assembly.Location });
            session.Start(null);
            Assert.True(session.Execute("DATAMODELUPDATE"));
            using (var command = new SqliteCommand(@"
                CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, GEOM LINE, NAME TEXT, TID TEXT);
                INSERT INTO WA_PIPE VALUES (10, 'LINESTRING (1 1, 2 2)', 'Haupt', 'T1');
                INSERT INTO IL2_MODEL VALUES (1, 1, 'Wasser (1.0)', 'Gen Wasser', 'Wasser', 'http://models.example.ch', '1.0', 1, '1');
                INSERT INTO IL2_TOPIC VALUES (1, 1, 1, 'Leitungen', 1, 'WA');
                INSERT INTO IL2_TABLE VALUES (1, 1, 'WA_PIPE', 'Leitung', 1, NULL, 0, NULL, 'SELECT FID, TID, NAME FROM WA_PIPE', 1);
                INSERT INTO IL2_ATTRIBUTE VALUES (1, 1, '', 'Name', NULL, NULL, 1, 'TEXT', 0, '', 1);", Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
            File.Delete(xtf);
            File.Delete(xtf + ".log");
        }

        private TBConnection Connection => session.Document.Connection;

        private string ExportedSender()
        {
            Assert.True(session.Execute($"BATCH BatchExport IliModelName=Wasser OutFile={xtf} LogFile={xtf}.log"));
            // Group 1 captures the text between the quotes of SENDER.
            return System.Text.RegularExpressions.Regex.Match(File.ReadAllText(xtf), "SENDER=\"([^\"]*)\"").Groups[1].Value;
        }

        /// <summary>Opens the page as the host does once the licence is given, types the sender and closes the options.</summary>
        private void SaveSender(string sender, bool cancelled = false)
        {
            // The calls follow the page's life cycle in the order the host uses: init, control
            // creation, first activation, input, then unload.
            using (var page = new SettingsOptionPage { Document = session.Document })
            {
                page.OnInitPage();
                page.CreateControl();
                page.RaiseActivatedFirstTime();
                // Sender is searched recursively among the page's controls, and exactly one
                // TextBox may match.
                page.Controls.Find("Sender", true).OfType<TextBox>().Single().Text = sender;
                // The cancelled flag reaches the page's unload.
                // CancellingOrClearingTheSenderKeepsTheStoredOne expects nothing to be stored when
                // it is true.
                page.RaiseUnload(cancelled);
            }
        }

        [Fact]
        public void TheSenderSavedOnThePageIsTheSenderOfTheExport()
        {
            SaveSender("Werke Nord");

            Assert.Equal("Werke Nord", ExportedSender());
        }

        [Fact]
        public void CancellingOrClearingTheSenderKeepsTheStoredOne()
        {
            SaveSender("Werke Nord");
            // Trace: "Werke Nord" is stored first, the cancelled "Werke Süd" and the empty text
            // both change nothing, and the export still writes "Werke Nord".
            SaveSender("Werke Süd", cancelled: true);
            SaveSender(string.Empty);

            Assert.Equal("Werke Nord", ExportedSender());
        }

        [Fact]
        public void WithoutTheLicenceThePageDoesNotOpen()
        {
            Assert.True(session.Execute($"OPTIONS {PageName} Sender=Werke"));

            // The licence check fails, so the page never takes Sender=Werke. The export then
            // writes NoSenderFoundInSettings.
            Assert.Contains("licence not available", output.ToString());
            Assert.Equal("NoSenderFoundInSettings", ExportedSender());
        }
    }
}
