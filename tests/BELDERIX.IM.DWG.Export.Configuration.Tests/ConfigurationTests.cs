/*
 * Runs the configuration part against a real SQLite document. OpenHost starts the host on a fresh
 * file, loads the part's assembly, runs the data model update that creates the DWG_EX tables, and
 * then fills them with the Rows script. The tests then check the update's own messages, the
 * document menu that writes one JSON file per configuration, and the configuration form's export
 * command. Written files are read back through ConvertRuleController. Every test instance gets its
 * own temp folders and output writer, and the assertions search that writer for the host's
 * messages.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Update;
using Belderix.Host;
using Mono.Data.Sqlite;
using BELDERIX.IM.DWG.Export.Common.ConvertRules;
using BELDERIX.IM.DWG.Export.Configuration.DataModel;
using BELDERIX.IM.DWG.Export.Configuration.DialogPlugIns;
using BELDERIX.IM.DWG.Export.Configuration.DocumentPlugIns;
using Xunit;

namespace BELDERIX.IM.DWG.Export.Configuration.Tests
{
    /// <summary>
    /// The document gets its tables from the part's data model update; two configurations, the first
    /// with two layers (sorted by SORT_ORDER) and one feature class rule.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// Rows only works after the update has created the tables, and the first two INSERTs
        /// follow those tables' column order. Configuration 1's name contains a slash, which shows
        /// up as an underscore in the exported file name. Configuration 2 has no layers, no
        /// template and no version.
        /// </summary>
        private const string Rows =
            "INSERT INTO DWG_EX_CONFIGURATION VALUES (1, 'Wasser/Plan', 'Leitungen', 'C:/t.dwg', '2'), (2, 'Gas', NULL, NULL, NULL);" +
            "INSERT INTO DWG_EX_LAYER VALUES (10, 1, 'PIPES', 'Leitungen', 2, 5, 1), (11, 1, 'VALVES', NULL, 1, 3, 0);" +
            "INSERT INTO DWG_EX_OBJECTS (FID, FID_LAYER, F_CLASS_NAME, OBJECT_COLOR, JOB_STATE, WHERE_FILTER, LINE_SCALE) VALUES (100, 10, 'WA_PIPE', 7, 3, 'NAME IS NOT NULL', 0.5);";

        private readonly StringWriter output = new StringWriter();
        /// <summary>
        /// The document file and the exported JSON files live in two separate folders, so the menu
        /// test can expect exactly the exported files in the second one.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h063_" + Path.GetRandomFileName())).FullName;
        private readonly string exports = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h063x_" + Path.GetRandomFileName())).FullName;

        private HostSession OpenHost(out DocumentStructure update)
        {
            var file = Path.Combine(folder, "doc.sqlite");
            var session = new HostSession(output);
            session.Start(file);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            // The update is handed back through the out parameter so a test can read its messages
            // and connection. The rows are inserted afterwards through a separate plain SQLite
            // connection to the same file.
            update = new DocumentStructure(session.Document.Connection);
            new StructureUpdatePlugIn().Update(update);
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var command = new SqliteCommand(Rows, database))
            {
                database.Open();
                command.ExecuteNonQuery();
            }
            return session;
        }

        /// <summary>
        /// Fails the test at once if the file cannot be read, so callers can go straight to the
        /// rule's contents.
        /// </summary>
        private static ConvertRuleController Read(string file)
        {
            var reader = new ConvertRuleController();
            Assert.True(reader.ReadConfiguration(file));
            return reader;
        }

        [Fact]
        public void DataModelUpdateCreatesTheTablesAndReportsTheMissingFormsFile()
        {
            OpenHost(out var update);

            Assert.True(update.TBConnection.ExistsTable("DWG_EX_OBJECTS"));
            // No template registry key here: the forms step reports its failure and the update goes on.
            Assert.Contains(update.Messages, m => m.Key == UpdateMessageType.Error && m.Value == "Problem bei der Konfiguration der Formulare aufgetretten.");
            // The update also stamps the data model version into the document's settings, which is
            // read back here.
            Assert.Equal("22.0.0", update.TBConnection.TbSettings.GetSetting("DATAMODEL", "84.17.24", "ALL", null).Value);
        }

        [Fact]
        public void DocumentMenuWritesEveryConfigurationIntoTheChosenFolder()
        {
            var session = OpenHost(out _);
            // Registering the document plug-in provides the menu item. The Execute line then picks
            // it under DWG Export, answers the folder dialog with the exports folder and confirms
            // with OK.
            session.DocumentPlugIns.Add(new ConfigurationDocumentPlugin { Document = session.Document });

            session.Execute($"DOCMENU MapContentManager \"DWG Export/DWG Konfigurationen exportieren\" {exports} OK");

            Assert.Contains("Message \"DWG Konfiguration exportiert\": Konfigurationen wurde gespeichert.", output.ToString());
            // Both configurations get a file, named after the configuration: "Wasser/Plan" becomes
            // Wasser_Plan.json.
            Assert.Equal(new[] { "Gas.json", "Wasser_Plan.json" }, Directory.GetFiles(exports).Select(Path.GetFileName).OrderBy(f => f));
            var rule = Read(Path.Combine(exports, "Wasser_Plan.json"));
            Assert.Equal("C:/t.dwg", rule.GetExportConvertRule().TemplatePath);
            var layers = rule.GetLayerRules().ToList();
            // The layers come back in sort order rather than FID order: VALVES is FID 11 yet comes
            // first. Each keeps its locked flag from the row's last column, where 0 gives false
            // and 1 gives true.
            Assert.Equal(new[] { "VALVES", "PIPES" }, layers.Select(l => l.LayerName));
            Assert.Equal(new bool?[] { false, true }, layers.Select(l => l.IsLocked));
            var classRule = layers[1].FeatureClassRules.Single();
            // The class rule carries the name, filter, object colour and line scale of its
            // DWG_EX_OBJECTS row.
            Assert.Equal(("WA_PIPE", "NAME IS NOT NULL", (short?)7, 0.5), (classRule.FeatureClassName, classRule.WhereClause, classRule.ObjectColor, classRule.LineScale));
            // A configuration without layers still gets a file, holding an empty layer list.
            Assert.Empty(Read(Path.Combine(exports, "Gas.json")).GetLayerRules());
        }

        [Fact]
        public void ConfigurationFormExportsItsRecordForSystemUsersOnly()
        {
            var session = OpenHost(out _);
            // The form for the DWG_EX_CONFIGURATION feature class is opened on record 1.
            var dialog = session.Document.Dialogs.Item(session.Document.Connection.FeatureClasses["DWG_EX_CONFIGURATION"]);
            // The application connection is switched to the system connection, whose user list the
            // test changes below.
            session.Application.Connection = session.Document.Connection.TBSysConnection;
            // The file dialog opens in the host's dialog folder; the answer names a file there.
            var name = Path.GetRandomFileName() + ".json";
            var file = Path.Combine(Path.GetTempPath(), "BelderixHostDialogs", name);

            // While no admin user exists for the current login, the form offers no Exportieren
            // menu at all.
            session.ShowForm(dialog, new DialogPlugIn[] { new DwgExConfigurationDialogPlugin() }, new[] { 1L }, new string[0]);
            Assert.DoesNotContain("Exportieren", output.ToString());

            // Once the current user name is added as an admin, the menu appears. The answers then
            // pick the menu item, give the file name and confirm.
            session.Application.Connection.Users.Add(new User(Guid.NewGuid(), Environment.UserName) { IsAdmin = true });
            session.ShowForm(dialog, new DialogPlugIn[] { new DwgExConfigurationDialogPlugin() }, new[] { 1L }, new[] { "Exportieren/DWG Konfiguration exportieren", name, "OK" });

            Assert.Contains("Message \"DWG Konfiguration gespeichert\": Konfiguration wurde gespeichert.", output.ToString());
            // Record 1 is Wasser/Plan, whose two layers end up in the file.
            Assert.Equal(2, Read(file).GetLayerRulesCount());
            File.Delete(file);
        }
    }
}
