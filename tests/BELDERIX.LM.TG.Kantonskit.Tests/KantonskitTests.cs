/*
 * Runs the cantonal kit's data model update plug-in in a host session and checks the rows it
 * leaves in the settings, label, dictionary, info redirect, job template, workflow and explorer
 * tables. The constructor builds a fresh document for each test: it loads the plug-in's assembly,
 * starts the host, runs the embedded SQL script and then issues ORACLESCHEMA with a unique user
 * name. Dispose stops the session and disposes the connection. Execute and Rows are the tests'
 * only way to raw SQL. Tests that point the plug-in at a template folder write a registry value
 * and remove it in a finally block before asserting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.LM.TG.Kantonskit;
using BELDERIX.LM.TG.Kantonskit.DataModel;
using Belderix.Host;
using Microsoft.Win32;
using Xunit;

namespace BELDERIX.LM.TG.Kantonskit.Tests
{
    /// <summary>
    /// The TG cantonal kit's data model update, started from the host on an Oracle document
    /// (Document.sql) with the LM CH tables the kit works on: building insurances with one label
    /// regeneration entry (1309), job states Live/In Bearbeitung/In Kontrolle, topologies LM_CANTON
    /// (21), LM_REAL_ESTATE (22) and LM_LAND_COVER (23), one info redirect (7), perimeter 5 and the
    /// LM CH workflow nodes GENERAL and ACQUISITION. The LM CH data model (049) the kit requires is
    /// not built, so the update tests begin past the compatibility check.
    /// </summary>
    public class KantonskitTests : IDisposable
    {
        /// <summary>
        /// Key under HKEY_LOCAL_MACHINE whose Template value names a folder with an ExplorerManager
        /// subfolder for the import; creating it needs write rights on that hive.
        /// </summary>
        private const string TemplateKey = @"SOFTWARE\BELDERIX\BELDERIX Cantonskit TG\R2020";
        /// <summary>
        /// Captures everything the host writes, so tests can search it for the perimeter warning
        /// and the not-available and not-compatible notes.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public KantonskitTests()
        {
            session = new HostSession(output);
            // Makes StructureUpdatePlugIn known to the host, so DATAMODELUPDATE can find it.
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Start(null);
            // GetManifestResourceStream returns null for an unknown resource name, and the
            // StreamReader constructor then throws, failing every test of the class.
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            {
                Execute(sql.ReadToEnd());
            }
            // The N format gives 32 hex digits without hyphens, so each test instance uses its own
            // user: 'U' plus those digits, 33 characters.
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            // The session is stopped before the connection it handed out is disposed.
            session.Stop();
            Connection.Dispose();
        }

        /// <summary>
        /// Read from the session on every access, not cached, so it follows the document the
        /// session currently holds.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void DataModelUpdateConfiguresTopologiesLabelsAndInfoRedirects()
        {
            var update = new DocumentStructure(Connection);

            new StructureUpdatePlugIn().Update(update);

            // Settings are written for topologies 22 and 23 but not 21, each with a transitions
            // entry and an allowed-on-error entry. ORDER BY 1 sorts the joined strings, so both
            // CHECKESON rows come first.
            Assert.Equal(new[] { "TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS|22|1,2", "TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS|23|1,2", "TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR|22|0", "TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR|23|0" },
                Rows("SELECT ITEMTHEMA || '|' || ITEMKEY || '|' || ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA LIKE 'TOPOLOGY%' ORDER BY 1"));
            // The seeded entry 1309 stays and the update adds 1308 and 1310 for class 1300.
            Assert.Equal(new[] { "1300|1308", "1300|1309", "1300|1310" }, Rows("SELECT F_CLASS_ID || '|' || LABEL_DEF_ID FROM TB_REGENERATE_LABEL ORDER BY 1"));
            Assert.Equal(new[] { "1316|1", "1317|0" }, Rows("SELECT ID || '|' || USER_SELECTS_POSITION FROM TB_LABEL_DEF ORDER BY ID"));
            // Type 'A' dictionary entries are exactly the two dispatch property views.
            Assert.Equal(new[] { "LM_V_DSPCH_PROP_LIVE_TBL", "LM_V_DSPCH_PROP_PEND_TBL" }, Rows("SELECT F_CLASS_NAME FROM TB_DICTIONARY WHERE F_CLASS_TYPE = 'A' ORDER BY 1"));
            // Redirect 7 is kept, and 8 and 9 are added for the two views, both opening the
            // LM_OW_PROPERTY dialog.
            Assert.Equal(new[] { "7|LM_BU_BUILD_INSURANCE_TBL|LM_BU_BUILDING_INSURANCE", "8|LM_V_DSPCH_PROP_LIVE_TBL|LM_OW_PROPERTY", "9|LM_V_DSPCH_PROP_PEND_TBL|LM_OW_PROPERTY" },
                Rows("SELECT ID || '|' || F_TABLE_NAME || '|' || DIALOG_TABLE_NAME FROM TB_GN_INFO_REDIRECT ORDER BY ID"));
            // The literal contains a CRLF, so a filter stored with a bare LF before the subselect
            // would not match.
            Assert.Contains("FID in\r\n (select FID_PARENT", Rows("SELECT INFO_FILTER FROM TB_GN_INFO_REDIRECT WHERE ID = 7")[0]);
            // The DATAMODEL row under key 84.9.20 reads 22.0.3 after the update.
            Assert.Equal(new[] { "22.0.3" }, Rows("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = 'DATAMODEL' AND ITEMKEY = '84.9.20'"));
            // Only Error messages fail the test; warnings and info entries are allowed.
            Assert.DoesNotContain(update.Messages, m => m.Key == UpdateMessageType.Error);
        }

        [Fact]
        public void DataModelUpdateWritesTheLmChJobTemplatesAndWorkflowsOfTheSgKit()
        {
            var update = new DocumentStructure(Connection);

            new StructureUpdatePlugIn().Update(update);

            // Exactly ten job templates, compared in name order.
            Assert.Equal(new[] { "Job Template Name AD", "Job Template Name CP", "Job Template Name HE", "Job Template Name LC", "Job Template Name MJ", "Job Template Name MO", "Job Template Name OW", "Job Template Name PA", "Job Template Name SE", "Job Template Name TB" },
                Rows("SELECT NAME FROM TB_JOB_TEMPLATE ORDER BY NAME"));
            // Root nodes in ID order: the two LM CH parent nodes with priorities 11 and 12, then
            // six nodes with priorities 1 to 6.
            Assert.Equal(new[] { "LM CH GENERAL ParentNode|11", "LM CH ACQUISITION ParentNode|12", "LMCH_OWNERSCHIP|1", "LMCH_BUILDING|2", "LMCH_LANDCOVER|3", "LMCH_SINGELOBJECT|4", "LMCH_ADMINISTRATIV|5", "LMCH_PIPE|6" },
                Rows("SELECT NAME || '|' || PRIORITY FROM TB_WORKFLOW WHERE ID_PARENT IS NULL ORDER BY ID"));
            // LIKE with a trailing % is a prefix match, so 22 workflow scripts must begin with
            // this assembly, namespace and 'wf'.
            Assert.Equal(22, Rows("SELECT NAME FROM TB_WORKFLOW WHERE SCRIPT LIKE 'BELDERIX.LM.SG.Kantonskit.dll|BELDERIX.LM.SG.Kantonskit.Workflows|wf%'").Length);
        }

        [Fact]
        public void AnExplorerFileThatCannotBeReadIsReportedAndTheUpdateGoesOn()
        {
            // The GUID suffix keeps this folder apart from the fixed folder of the import test
            // below.
            var template = Path.Combine(Path.GetTempPath(), "h004-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(template, "ExplorerManager"));
            // '<broken' is not well-formed XML, so reading this .emc file fails.
            File.WriteAllText(Path.Combine(template, "ExplorerManager", "broken.emc"), "<broken");
            var update = new DocumentStructure(Connection);
            try
            {
                // CreateSubKey also opens an existing key, so a value left from an earlier run is
                // overwritten.
                using (var key = Registry.LocalMachine.CreateSubKey(TemplateKey))
                {
                    key.SetValue("Template", template);
                }

                new StructureUpdatePlugIn().Update(update);
            }
            finally
            {
                // With false, DeleteSubKeyTree does not throw when the key is missing. Both
                // cleanups run even if Update throws.
                Registry.LocalMachine.DeleteSubKeyTree(TemplateKey, false);
                Directory.Delete(template, true);
            }

            // The failed file is reported by name as an Error message.
            Assert.Contains(update.Messages, m => m.Key == UpdateMessageType.Error && m.Value == "Explorer-Manager-Konfiguration broken.emc konnte nicht importiert werden");
            // The version row is still written, so the broken file does not stop the update.
            Assert.Equal(new[] { "22.0.3" }, Rows("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = 'DATAMODEL' AND ITEMKEY = '84.9.20'"));
        }

        [Fact]
        public void DeletingAPerimeterAfterTheUpdateWarns()
        {
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));

            // Deletes perimeter 5 through the host after the update.
            session.Execute("DELETE LM_AD_MUTPERIMETER 5");

            // The warning arrives as an Info message, and the next assertion shows the delete
            // still went through.
            Assert.Contains("Message (Info): WARNUNG: Mutationsperimeter dürfen nicht gelöscht werden", output.ToString());
            Assert.Contains("Deleted LM_AD_MUTPERIMETER 5", output.ToString());
        }

        [Fact]
        public void UpdateRunsOnlyOnEnterpriseDocumentsTogetherWithTheLmChModel()
        {
            // This session never switches to an Oracle schema, so its document stays on SQLite.
            var sqlite = new HostSession(output);
            sqlite.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            sqlite.Start(null);
            sqlite.Execute("DATAMODELUPDATE");
            sqlite.Stop();
            // On the Oracle document, the update is refused because the LM CH 2.9.2 model is not
            // active.
            session.Execute("DATAMODELUPDATE");

            Assert.Contains("Data model update BELDERIX.LM.TG.Kantonskit.StructureUpdatePlugIn: not available for SQLite", output.ToString());
            Assert.Contains("Data model update BELDERIX.LM.TG.Kantonskit.StructureUpdatePlugIn: not compatible: Das Datenmodell LM CH (2.9.2) ist nicht aktiviert", output.ToString());
            // No redirect beyond the seeded 7 exists, so neither refused run changed the document.
            Assert.Empty(Rows("SELECT ID FROM TB_GN_INFO_REDIRECT WHERE ID > 7"));
            // Called directly with a list holding an update of code 2.9.2, IsCompatible returns
            // true and leaves the message null.
            Assert.True(new StructureUpdatePlugIn().IsCompatible(new List<DocumentStructureUpdatePlugIn> { new LandChModel() }, out var message));
            Assert.Null(message);
        }

        [Fact]
        public void TopologySettingsStopAtAnUnknownTopologyButLabelsAreStillRegistered()
        {
            // Topology 20 is none of the kit's 21, 22 or 23.
            Execute("INSERT INTO TB_TOPOLOGY (ID, NAME) VALUES (20, 'LM_OTHER')");
            var unknownTopology = new DocumentStructure(Connection);
            // Runs only the settings step, not the whole plug-in.
            SetCantonsSettings.Create(unknownTopology);

            Assert.Contains(unknownTopology.Messages, m => m.Key == UpdateMessageType.Error && m.Value == "Konfiguration der Topologien für den Job wechsel fehlgeschlagen!");
            // No topology rows are written at all, not even for 22 and 23.
            Assert.Empty(Rows("SELECT ITEMKEY FROM TB_SETTINGS WHERE ITEMTHEMA LIKE 'TOPOLOGY%'"));
            // Three rows means the seeded 1309 plus the two added entries, so the label step ran
            // despite the topology error.
            Assert.Equal(3, Rows("SELECT LABEL_DEF_ID FROM TB_REGENERATE_LABEL").Length);
        }

        [Fact]
        public void TopologySettingsNeedTheLiveEditAndControlJobStates()
        {
            // Leaves only two of the three job states the step looks up.
            Execute("DELETE FROM TB_JOB_STATE WHERE NAME = 'In Kontrolle'");
            var update = new DocumentStructure(Connection);

            SetCantonsSettings.Create(update);

            Assert.Contains(update.Messages, m => m.Key == UpdateMessageType.Error && m.Value == "Fehler beim lesen der Job-Status Einträge!");
            Assert.Empty(Rows("SELECT ITEMKEY FROM TB_SETTINGS WHERE ITEMTHEMA LIKE 'TOPOLOGY%'"));
        }

        [Fact]
        public void ExplorerProfilesOfTheTemplateFolderAreImported()
        {
            // Fixed name. WriteAllText below replaces TG.emc if the folder is left from an earlier
            // run.
            var template = Path.Combine(Path.GetTempPath(), "h004-template");
            Directory.CreateDirectory(Path.Combine(template, "ExplorerManager"));
            // The Version attribute is read from the EmcXMLFileVersion resource of the importer's
            // assembly, so the file carries the version that assembly holds.
            var version = new System.Resources.ResourceManager("BELDERIX.IM.API.Properties.Resources", typeof(BELDERIX.IM.API.ExplorerManager.EmcController).Assembly).GetString("EmcXMLFileVersion");
            File.WriteAllText(Path.Combine(template, "ExplorerManager", "TG.emc"), $@"<ExplorerProfileConfigFile Version=""{version}""><Profile><Name>Kantonskit TG</Name>
<TreeGroupDefs><TreeGroupDef><ID>7</ID><DefID>3</DefID><Prio>1</Prio></TreeGroupDef></TreeGroupDefs>
<TreeItems><TreeItem><GroupDefID>7</GroupDefID><ItemType>FeatureClass</ItemType><Name>LM_AD_MUTPERIMETER</Name><Key>1</Key><Caption>Perimeter</Caption><CategoryID>0</CategoryID><StatementID>0</StatementID><NodeTypes><NodeType>Feature</NodeType></NodeTypes></TreeItem></TreeItems>
</Profile></ExplorerProfileConfigFile>");
            // Node type 'Feature' is stored at ID 4, the name the file's NodeType element uses.
            Execute("CREATE TABLE TB_EXPLORER_NODETYPE (ID INTEGER PRIMARY KEY, NAME TEXT); INSERT INTO TB_EXPLORER_NODETYPE VALUES (4, 'Feature')");
            var update = new DocumentStructure(Connection);
            try
            {
                // Without the registry value there is no template folder, and the import adds no
                // message.
                ImportsExplorerManager.Import(update);
                Assert.Empty(update.Messages);
                using (var key = Registry.LocalMachine.CreateSubKey(TemplateKey))
                {
                    key.SetValue("Template", template);
                }

                // Second call, now with the value set, reads TG.emc.
                ImportsExplorerManager.Import(update);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(TemplateKey, false);
            }

            Assert.Equal(new[] { "Kantonskit TG" }, Rows("SELECT NAME FROM TB_EXPLORER_GROUP"));
            // The stored key is 1301, not the 1 written in the file.
            Assert.Equal(new[] { "1301|LM_AD_MUTPERIMETER" }, Rows("SELECT KEY || '|' || CAPTION FROM TB_EXPLORER_ITEM"));
            Assert.Contains(update.Messages, m => m.Value == "Explorer-Manager-Konfiguration TG.emc importiert");
        }

        /// <summary>The LM CH data model (2.9.2) in the list of updates.</summary>
        private class LandChModel : DocumentStructureUpdatePlugIn
        {
            /// <summary>
            /// The code number is the only member; an instance puts 2.9.2 into the list passed to
            /// IsCompatible.
            /// </summary>
            public override DMCodeNumber DataModelCode => new DMCodeNumber(2, 9, 2);
        }

        /// <summary>
        /// Runs the text as one command with ExecuteNonQuery. Callers pass several statements
        /// joined by semicolons.
        /// </summary>
        private void Execute(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads only column 0 of each row. Convert.ToString turns DBNull into an empty string, so
        /// a null value gives "" instead of throwing.
        /// </summary>
        private string[] Rows(string sql)
        {
            var rows = new List<string>();
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(Convert.ToString(reader.GetValue(0)));
                    }
                }
            }
            return rows.ToArray();
        }
    }
}
