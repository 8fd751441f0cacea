/*
 * Exercises the SG cantonal kit against a throwaway SQLite file. The constructor builds the file
 * from the embedded Document.sql, starts a host session on it and loads the kit assembly. Each
 * test then drives the session with host commands or calls kit classes directly, and reads the
 * results back with SQL on the session's connection. Several tests set an Oracle schema first,
 * because the update and the profile import act differently on plain SQLite documents. Dispose
 * closes leftover forms, stops the session, disposes the connection and deletes the file, in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.LM.SG.Kantonskit.DataModel;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.LM.SG.Kantonskit.Tests
{
    /// <summary>
    /// The SG cantonal kit's jobs as the host starts them, on a document file (Document.sql) with the
    /// LM CH classes the kit works on. The LM CH data model (049) the kit requires is not in the
    /// update list, so the update tests begin past the compatibility check.
    /// </summary>
    public class KantonskitTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// Every test instance gets its own database file, so no test sees another's data.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), $"sg-{Guid.NewGuid():N}.sqlite");

        public KantonskitTests()
        {
            // The schema is written through a separate connection that is closed before the
            // session opens the same file.
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var stream = new StreamReader(typeof(KantonskitTests).Assembly.GetManifestResourceStream("Document.sql")))
            {
                database.Open();
                new SqliteCommand(stream.ReadToEnd(), database).ExecuteNonQuery();
            }
            session = new HostSession(output);
            session.Start(file);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
        }

        public void Dispose()
        {
            // Forms opened by workflows or menu commands would outlive the test otherwise; ToList
            // takes a copy first, since disposing a form changes the collection being enumerated.
            System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList().ForEach(f => f.Dispose());
            session.Stop();
            // The connection is disposed after Stop and before the delete, so the file is no
            // longer held open when it is removed.
            Connection.Dispose();
            File.Delete(file);
        }

        /// <summary>
        /// Read on every use, so it follows whatever document the session currently has.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void DataModelUpdateConfiguresTopologiesLabelsDomainsWorkflowsAndRules()
        {
            // The Oracle schema comes first, because on a plain SQLite document the update reports
            // itself as not available, as the next test shows.
            session.Execute("ORACLESCHEMA SG");
            var update = new DocumentStructure(Connection);

            new StructureUpdatePlugIn().Update(update);

            // ORDER BY 1 sorts on the whole concatenated string, so the expected order is by theme
            // and then by key and value as text.
            Assert.Equal(new[] { "TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS|22|1,5", "TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS|23|1,5", "TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR|22|0", "TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR|23|0" },
                Rows("SELECT ITEMTHEMA || '|' || ITEMKEY || '|' || ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA LIKE 'TOPOLOGY%' ORDER BY 1"));
            Assert.Equal(new[] { "1300|1308", "1300|1309", "1300|1310" }, Rows("SELECT F_CLASS_ID || '|' || LABEL_DEF_ID FROM TB_REGENERATE_LABEL ORDER BY LABEL_DEF_ID"));
            Assert.Equal(new[] { "1316|1", "1317|0" }, Rows("SELECT ID || '|' || USER_SELECTS_POSITION FROM TB_LABEL_DEF ORDER BY ID"));
            Assert.Equal(new[] { "7|LM_BU_BUILD_INSURANCE_TBL", "8|LM_V_DSPCH_PROP_LIVE_TBL", "9|LM_V_DSPCH_PROP_PEND_TBL" }, Rows("SELECT ID || '|' || F_TABLE_NAME FROM TB_GN_INFO_REDIRECT ORDER BY ID"));
            // COALESCE turns a null SHORT_VALUE into an empty field, so "1||1" is an active entry
            // with no short value; the list pins both the active flags and the short values.
            Assert.Equal(new[] { "1||1", "2|B|1", "22||0", "23||1", "30||1" }, Rows("SELECT ID || '|' || COALESCE(SHORT_VALUE, '') || '|' || ACTIVE FROM LM_LC_CATEGORY_TBD ORDER BY ID"));
            // Only the number of job templates is checked, not their names.
            Assert.Equal(10, Rows("SELECT NAME FROM TB_JOB_TEMPLATE").Length);
            // ID_PARENT IS NULL keeps to top-level workflows; the next check then shows
            // chPlaceName sits under the administrative one rather than at the top.
            Assert.Equal(new[] { "LM CH GENERAL ParentNode|11", "LM CH ACQUISITION ParentNode|12", "LMCH_OWNERSCHIP|1", "LMCH_BUILDING|2", "LMCH_LANDCOVER|3", "LMCH_SINGELOBJECT|4", "LMCH_ADMINISTRATIV|5", "LMCH_PIPE|6" },
                Rows("SELECT NAME || '|' || PRIORITY FROM TB_WORKFLOW WHERE ID_PARENT IS NULL ORDER BY ID"));
            Assert.Equal(new[] { "chPlaceName|LMCH_ADMINISTRATIV" }, Rows("SELECT w.NAME || '|' || p.NAME FROM TB_WORKFLOW w JOIN TB_WORKFLOW p ON p.ID = w.ID_PARENT WHERE w.NAME = 'chPlaceName'"));
            // The update leaves one row under the DATAMODEL theme with this key; the check fails
            // if the key or the stored version changes.
            Assert.Equal(new[] { "25.0.0" }, Rows("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = 'DATAMODEL' AND ITEMKEY = '84.9.17'"));
            // Warnings and info messages are allowed; only messages of the Error type fail the
            // test.
            Assert.DoesNotContain(update.Messages, m => m.Key == UpdateMessageType.Error);
        }

        [Fact]
        public void UpdateRunsOnlyOnEnterpriseDocumentsTogetherWithTheLmChModel()
        {
            // The first run is on the SQLite document and the second follows the schema switch, so
            // each leaves its own distinct line in the log.
            session.Execute("DATAMODELUPDATE");
            session.Execute("ORACLESCHEMA SG");
            session.Execute("DATAMODELUPDATE");

            Assert.Contains("Data model update BELDERIX.LM.SG.Kantonskit.DataModel.StructureUpdatePlugIn: not available for SQLite", output.ToString());
            Assert.Contains("Data model update BELDERIX.LM.SG.Kantonskit.DataModel.StructureUpdatePlugIn: not compatible: ", output.ToString());
            // No redirect rows past ID 7 means neither run wrote anything; the full update in the
            // first test adds IDs 8 and 9.
            Assert.Empty(Rows("SELECT ID FROM TB_GN_INFO_REDIRECT WHERE ID > 7"));
            // With the LM CH model in the list, the check passes and hands back no message.
            Assert.True(new StructureUpdatePlugIn().IsCompatible(new List<DocumentStructureUpdatePlugIn> { new LandChModel() }, out var message));
            Assert.Null(message);
        }

        [Fact]
        public void DeletingAPerimeterAfterTheUpdateWarns()
        {
            session.Execute("ORACLESCHEMA SG");
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));

            // The delete goes through the host command, so the rules the update set up can react;
            // the warning is logged at low priority.
            session.Execute("DELETE LM_AD_MUTPERIMETER 5");

            Assert.Contains("Deleted LM_AD_MUTPERIMETER 5", output.ToString());
            Assert.Contains("Message (LowPriority): ", output.ToString());
        }

        [Fact]
        public void OidRulesStampNewFeaturesPastAMissingClass()
        {
            // Each class needs both its table and a TB_DICTIONARY row before the rules are
            // created.
            Execute(@"CREATE TABLE LM_AD_CANTON_BOUNDARY (FID INTEGER PRIMARY KEY, NAME TEXT, ILI2_OID TEXT);
                      CREATE TABLE LM_AD_COUNTRY_BOUNDARY (FID INTEGER PRIMARY KEY, NAME TEXT, ILI2_OID TEXT);
                      INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME, F_CLASS_TYPE) VALUES (20, 'LM_AD_CANTON_BOUNDARY', 'F'), (21, 'LM_AD_COUNTRY_BOUNDARY', 'F');");
            // The OID type and prefix must be set before CreateRules, because the new OIDs below
            // start with this prefix.
            session.Execute("OPTIONS OptionPageIli2 oidTypeComboBox=STANDARDOID prefixTextBox=CH1234SG");
            CreateOrReplaceObjectRules.CreateRules(new DocumentStructure(Connection));

            session.Execute("INSERT LM_AD_CANTON_BOUNDARY NAME=SG");
            session.Execute("INSERT LM_AD_COUNTRY_BOUNDARY NAME=CH");

            // The prefix "CH1234SG" has eight characters and the pattern demands exactly eight
            // more, so only the length of the generated part is checked, not its content.
            Assert.Matches("^CH1234SG.{8}$", Rows("SELECT ILI2_OID FROM LM_AD_CANTON_BOUNDARY")[0]);
            Assert.Matches("^CH1234SG.{8}$", Rows("SELECT ILI2_OID FROM LM_AD_COUNTRY_BOUNDARY")[0]);
        }

        [Fact]
        public void ExplorerProfilesOfTheTemplateFolderAreImportedOnOracleDocuments()
        {
            // The template folder and the registry key are both removed in the finally block, even
            // when an assertion inside fails.
            var template = Path.Combine(Path.GetTempPath(), $"sg-template-{Guid.NewGuid():N}");
            var key = new BELDERIX.IM.API.DataModel.DataModelRegHelper("BELDERIX Cantonskit SG").ProductTemplateRegPath;
            var update = new DocumentStructure(Connection);
            try
            {
                using (var templateKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key))
                {
                    // Only the template folder is deleted afterwards, so the test relies on the
                    // Explorer Manager folder lying inside the template path written here.
                    templateKey.SetValue("Template", template);
                }
                var folder = new BELDERIX.IM.API.DataModel.DataModelRegHelper("BELDERIX Cantonskit SG").GetExplorerManagerPath();
                Directory.CreateDirectory(folder);
                // The file's Version attribute comes from that assembly's resource string rather
                // than a fixed value.
                var version = new System.Resources.ResourceManager("BELDERIX.IM.API.Properties.Resources", typeof(BELDERIX.IM.API.ExplorerManager.EmcController).Assembly).GetString("EmcXMLFileVersion");
                File.WriteAllText(Path.Combine(folder, "LMSG_ExplorerManager.emc"), $@"<ExplorerProfileConfigFile Version=""{version}""><Profile><Name>Kantonskit SG</Name>
<TreeGroupDefs><TreeGroupDef><ID>7</ID><DefID>3</DefID><Prio>1</Prio></TreeGroupDef></TreeGroupDefs>
<TreeItems><TreeItem><GroupDefID>7</GroupDefID><ItemType>FeatureClass</ItemType><Name>LM_AD_MUTPERIMETER</Name><Key>1</Key><Caption>Perimeter</Caption><CategoryID>0</CategoryID><StatementID>0</StatementID><NodeTypes><NodeType>Feature</NodeType></NodeTypes></TreeItem></TreeItems>
</Profile></ExplorerProfileConfigFile>");
                // The profile's NodeType "Feature" needs a matching row in this table.
                Execute("CREATE TABLE TB_EXPLORER_NODETYPE (ID INTEGER PRIMARY KEY, NAME TEXT); INSERT INTO TB_EXPLORER_NODETYPE VALUES (4, 'Feature')");

                // On the SQLite document the import must leave no messages; only the second call,
                // after the schema switch, brings the profile in.
                ImportsExplorerManager.Import(update);
                Assert.Empty(update.Messages);
                session.Execute("ORACLESCHEMA SG");
                ImportsExplorerManager.Import(update);
            }
            finally
            {
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(key, false);
                Directory.Delete(template, true);
            }

            Assert.Equal(new[] { "Kantonskit SG" }, Rows("SELECT NAME FROM TB_EXPLORER_GROUP"));
            // The profile gives Key 1 and Caption "Perimeter", but the stored item has key 9 and
            // the class name as caption, so neither is copied from the file as it stands.
            Assert.Equal(new[] { "9|LM_AD_MUTPERIMETER" }, Rows("SELECT KEY || '|' || CAPTION FROM TB_EXPLORER_ITEM"));
            Assert.Contains(update.Messages, m => m.Value == "Imports Explorer Manager Info Message Success");
        }

        [Fact]
        public void TopologySettingsNeedTheLiveControlAndOpenJobStates()
        {
            // Without the "Öffnen" job state, SetCantonsSettings fails while reading the job
            // states.
            Execute("DELETE FROM TB_JOB_STATE WHERE NAME = 'Öffnen'");
            var update = new DocumentStructure(Connection);

            SetCantonsSettings.Create(update);

            Assert.Contains(update.Messages, m => m.Key == UpdateMessageType.Error && m.Value == "Fehler beim lesen der Job-Status Einträge!");
            // After that error no topology settings exist, yet the three label regenerations are
            // still written, so that step runs independently of the job states.
            Assert.Empty(Rows("SELECT ITEMKEY FROM TB_SETTINGS WHERE ITEMTHEMA LIKE 'TOPOLOGY%'"));
            Assert.Equal(3, Rows("SELECT LABEL_DEF_ID FROM TB_REGENERATE_LABEL").Length);
        }

        [Fact]
        public void PlaceNameWorkflowShowsItsStructureAndChecksThePickedName()
        {
            session.Execute("WORKFLOW wfPlaceName");
            // The button picks place name 801 before the check button runs.
            session.Execute("WFBUTTON selObjBtn 801");
            session.Execute("WFBUTTON checkBtn");

            Assert.Contains("Workflow BELDERIX.LM.SG.Kantonskit.Workflows.wfPlaceName", output.ToString());
            Assert.Contains("LM_NA_PLACE_NAME FID: 801", output.ToString());
        }

        [Fact]
        public void JobMenuOpensTheSelectedJobsForm()
        {
            // The plug-in is attached by hand, with the session's document set, rather than loaded
            // by the host.
            session.DocumentPlugIns.Add(new DocumentPlugins.DocPlugInJobForm { Document = session.Document });

            session.Execute("JOB 7");
            session.Execute("DOCMENU JobOverviewTask_1000 \"Job Formular öffnen\"");

            Assert.Contains("Form TB_JOB shows FIDs: 7", output.ToString());
        }

        [Fact]
        public void JobMenuSetUpTwiceOpensTheFormOnce()
        {
            var plugIn = new DocumentPlugins.DocPlugInJobForm { Document = session.Document };
            session.DocumentPlugIns.Add(plugIn);
            // OnInitMenus is called here on top of the set-up that follows adding the plug-in, so
            // the menus are initialised twice.
            plugIn.OnInitMenus(session.Document, new Autodesk.Map.IM.Forms.Events.MenusEventArgs(session.Document.ContextMenus));

            session.Execute("JOB 7");
            session.Execute("DOCMENU JobOverviewTask_1000 \"Job Formular öffnen\"");

            // Requiring exactly one matching log line catches a second handler opening the form
            // again.
            Assert.Single(output.ToString().Split('\n').Where(line => line.Contains("Form TB_JOB shows FIDs: 7")));
        }

        [Fact]
        public void AllIntersectionsButTheOldNewEstateOneAreCalculatedInTheProductLine()
        {
            // Both intersections share the building and entrance classes and differ only in name
            // and target class.
            Connection.Intersections.Add(new Autodesk.Map.IM.Data.Doc.Intersection(1, "Gebäude/Eingang") { PrimaryFeatureClassName = "LM_BU_BUILDING", SecondaryFeatureClassName = "LM_BU_HOUSE_ENTRANCE", IntersectionFeatureClassName = "LM_IS_BUILDING_ENTRANCE" });
            Connection.Intersections.Add(new Autodesk.Map.IM.Data.Doc.Intersection(2, "Real Estate old/Real Estate new") { PrimaryFeatureClassName = "LM_BU_BUILDING", SecondaryFeatureClassName = "LM_BU_HOUSE_ENTRANCE", IntersectionFeatureClassName = "LM_IS_ESTATE_OLDNEW" });
            session.DocumentPlugIns.Add(new DocumentPlugins.CreateAllIntersections { Document = session.Document });
            // CurrentlyRunning is static, so it is saved and restored in finally; otherwise later
            // tests would run as the product line.
            var product = ProductInfo.CurrentlyRunning;
            ProductInfo.CurrentlyRunning = Product.OwProductLine;
            try
            {
                session.Execute("JOB 7");
                session.Execute("DOCMENU ProjectMapTabMap \"LMCH KK Tools/Alle Verschnitte ausführen\" OK");
            }
            finally
            {
                ProductInfo.CurrentlyRunning = product;
            }

            Assert.Equal(new[] { "200|500" }, Rows("SELECT FID_PRIM || '|' || FID_SEC FROM LM_IS_BUILDING_ENTRANCE"));
            Assert.Empty(Rows("SELECT FID FROM LM_IS_ESTATE_OLDNEW"));
            Assert.Contains("Es wurden 2 Verschnitte ausgeführt!", output.ToString());
        }

        [Fact]
        public void KitSettingsPageKeepsTheJobMapRendererPathUnlessCancelled()
        {
            // The first use saves the path; the second changes it but ends with CANCEL, so the
            // stored value must still be the first.
            session.UseOptionPage(new Options.DocOptionsKKSettings { Document = session.Document }, new[] { "txtBo_JobMap_Path=/sg/jmr.xml" });
            session.UseOptionPage(new Options.DocOptionsKKSettings { Document = session.Document }, new[] { "txtBo_JobMap_Path=/sg/other.xml", "CANCEL" });

            Assert.Equal("/sg/jmr.xml", session.Document.Settings.ReadString("AC_JOBMAPRENDERER", "JMRCONFIGFILE", Autodesk.Map.IM.Settings.Dependency.ByDocument));
            // With the AV-GBS extension not active, the sender field shows this text, which the
            // host logs when the page is used.
            Assert.Contains("txBo_AVGBS_Sender = AVGBS-Erweiterung nicht aktiviert", output.ToString());
        }

        [Fact]
        public void OidPageWritesTheTypeAndPrefixOfTheDocument()
        {
            // The prefix is given in lower case and is read back exactly as typed.
            session.Execute("OPTIONS OptionPageIli2 oidTypeComboBox=STANDARDOID prefixTextBox=ch1234sg");

            Assert.Equal("STANDARDOID|ch1234sg", session.Document.Settings.ReadString("BELDERIX.Interlis2.OID", "OidType", Autodesk.Map.IM.Settings.Dependency.ALL)
                + "|" + session.Document.Settings.ReadString("BELDERIX.Interlis2.OID", "OidPrefix", Autodesk.Map.IM.Settings.Dependency.ALL));
        }

        [Fact]
        public void ReportPageSavesTheHeaderOnlyWithAValidLogo()
        {
            var logo = Path.Combine(Path.GetTempPath(), $"sg-{Guid.NewGuid():N}.png");
            using (var image = new System.Drawing.Bitmap(200, 60))
            {
                image.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            }
            // The logo path does not exist, so OK leaves the page open and the header "Kanton" is
            // not stored.
            session.Execute("OPTIONS OptionPageReport ReOpHeaRow01=Kanton LogoPath=/no/logo.png OK");
            // The second use points to a real 200 by 60 PNG; the file is deleted right after, once
            // the page has used it.
            session.Execute($"OPTIONS OptionPageReport ReOpHeaRow01=St.Gallen LogoPath={logo}");
            File.Delete(logo);

            Assert.Contains("Option page KK: Berichsteeinstellungen", output.ToString());
            Assert.Contains("Option page kept open", output.ToString());
            // The LIKE picks up any value containing "Kanton", so a wrongly saved first header
            // would appear as an extra row.
            Assert.Equal(new[] { "St.Gallen" }, Rows("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMVALUE LIKE '%Kanton%' OR ITEMVALUE = 'St.Gallen'"));
        }

        /// <summary>The LM CH data model (2.9.2) in the list of updates.</summary>
        private class LandChModel : DocumentStructureUpdatePlugIn
        {
            public override DMCodeNumber DataModelCode => new DMCodeNumber(2, 9, 2);
        }

        /// <summary>
        /// Runs SQL directly on the session's database connection, bypassing host commands and
        /// rules.
        /// </summary>
        private void Execute(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of every row as a string, in query order; a null value becomes
        /// an empty string through Convert.ToString.
        /// </summary>
        private string[] Rows(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                var rows = new List<string>();
                while (reader.Read())
                {
                    rows.Add(Convert.ToString(reader.GetValue(0)));
                }
                return rows.ToArray();
            }
        }
    }
}
