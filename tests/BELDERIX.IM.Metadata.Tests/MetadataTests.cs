/*
 * Tests the metadata module's plug-ins against a SQLite document built in the constructor: feature
 * rules, document, dialog, fly-in, workflow, admin page and structure update. The plug-in assembly
 * is loaded before the session starts, and the metadata forms are imported from the XML beside it.
 * The active record lives in a document setting that ActiveFid reads and writes, with -1 meaning
 * none. Links are read back as sorted "record:feature" strings, so most asserts compare against
 * the seeded 1:10 and 2:11. Prompts are answered from the editor's answer queue inside a
 * DialogAnswerer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.Metadata.Controllers;
using BELDERIX.IM.Metadata.DataModel;
using BELDERIX.IM.Metadata.DialogPlugIns;
using BELDERIX.IM.Metadata.DocumentAdminPages;
using BELDERIX.IM.Metadata.DocumentFlyIns;
using BELDERIX.IM.Metadata.DocumentPlugIns;
using BELDERIX.IM.Metadata.DocumentPlugIns.Configuration;
using BELDERIX.IM.Metadata.FeatureRulePlugIns;
using BELDERIX.IM.Metadata.WorkflowPlugIns;
using BELDERIX.IM.Metadata.WorkflowPlugIns.Forms;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.Metadata.Tests
{
    /// <summary>
    /// The metadata jobs started from the host on a document with the metadata tables: records 1
    /// and 2 (active) and 3 (inactive), pipes 10 and 11 (WA_PIPE, enabled for metadata) and valve
    /// 20 (WA_VALVE, not enabled), pipe 10 linked to record 1 and pipe 11 to record 2, and the
    /// metadata forms imported. The licence server refuses, so the tests begin past each check.
    /// </summary>
    public class MetadataTests : IDisposable
    {
        /// <summary>
        /// Theme and key of the document setting that holds the active record's FID.
        /// </summary>
        private const string Theme = "BELDERIX.IM.METADATA";
        private const string Key = "ACTIVEMETADATAFID";
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public MetadataTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(MetadataController).Assembly.Location });
            session.Start(null);
            // MD_SETTINGS lists the classes enabled for metadata. Only WA_PIPE (101) is seeded, so
            // WA_VALVE starts disabled.
            Sql(@"CREATE TABLE TB_TOPIC (ID INTEGER PRIMARY KEY, NAME TEXT, CAPTION TEXT);
                  CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, READ_ONLY INTEGER, TOPIC_ID INTEGER);
                  CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, GEOM LINE, NAME TEXT);
                  CREATE TABLE WA_VALVE (FID INTEGER PRIMARY KEY, GEOM POINT, NAME TEXT);
                  CREATE TABLE GB_MD_INFO (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, ACTIVE INTEGER);
                  CREATE TABLE GB_MD_OBJECT (FID INTEGER PRIMARY KEY, FID_METADATA_INFO INTEGER, FID_FEATURE INTEGER);
                  CREATE TABLE MD_SETTINGS (ID INTEGER PRIMARY KEY, F_CLASS_ID INTEGER UNIQUE, F_CLASS_NAME TEXT);
                  INSERT INTO TB_TOPIC VALUES (1, 'WA', 'Wasser'), (2, 'MD_METADATA', 'Metadaten');
                  INSERT INTO TB_DICTIONARY VALUES (101, 'WA_PIPE', 0, 1), (102, 'WA_VALVE', 0, 1), (201, 'GB_MD_INFO', 0, 2), (202, 'GB_MD_OBJECT', 0, 2);
                  INSERT INTO WA_PIPE VALUES (10, NULL, 'P1'), (11, NULL, 'P2');
                  INSERT INTO WA_VALVE VALUES (20, NULL, 'V1');
                  INSERT INTO GB_MD_INFO VALUES (1, 'MD-01', 1), (2, 'MD-02', 1), (3, 'MD-03', 0);
                  INSERT INTO GB_MD_OBJECT VALUES (500, 1, 10), (501, 2, 11);
                  INSERT INTO MD_SETTINGS VALUES (1, 101, 'WA_PIPE');");
            // The forms must be in the document before any form is shown.
            Autodesk.Map.IM.Forms.Extensions.ImportDialogDefinition(new DocumentStructure(Connection), Path.GetDirectoryName(typeof(MetadataController).Assembly.Location), "BT_Metadata_Forms.xml", false);
        }

        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
        }

        private TBConnection Connection => session.Document.Connection;

        private long ActiveFid
        {
            // Returns -1 when the setting is absent.
            get => session.Document.Settings.ReadInt64(Theme, Key, Dependency.Document, -1);
            set => session.Document.Settings.Write(Theme, Key, Dependency.Document, value);
        }

        [Fact]
        public void FeatureRulesLinkWrittenFeaturesToTheActiveRecordOnceAndUnlinkDeletedOnes()
        {
            ActiveFid = 2;
            var rule = new MetadataFeatureRulePlugIn { Connection = Connection };
            var pipe = Connection.FeatureClasses["WA_PIPE"].GetFeature(10);

            // Running the insert/update rule twice adds 2:10 only once; the seeded 1:10 stays.
            rule.GB_Metadata_AIU(new[] { new FeatureEventArgs(pipe) });
            rule.GB_Metadata_AIU(new[] { new FeatureEventArgs(pipe) });
            Assert.Equal(new[] { "1:10", "2:10", "2:11" }, Links());

            // The delete rule removes every link of feature 10, to both records.
            rule.GB_Metadata_AD(new[] { new FidEventArgs(10) });
            Assert.Equal(new[] { "2:11" }, Links());
        }

        [Fact]
        public void AttachedRulesDoNotRunWhileTheLicenceIsRefused()
        {
            ActiveFid = 2;
            // Attaching the rules succeeds, yet the insert and update below leave the links as
            // seeded.
            Assert.True(session.Execute("FEATURERULE WA_PIPE GB_Metadata_AIU"));
            Assert.True(session.Execute("FEATURERULE WA_PIPE GB_Metadata_AD"));
            session.Execute("INSERT WA_PIPE NAME=P3");
            session.Execute("UPDATE WA_PIPE 11 NAME=P2b");

            Assert.Equal(new[] { "1:10", "2:11" }, Links());
        }

        [Fact]
        public void OpeningTheDocumentKeepsTheActiveRecordOnYesAndDropsItOnNo()
        {
            ActiveFid = 2;
            // Each call queues its answer for the prompt raised when the document plug-in starts.
            OpenDocument("Yes");
            Assert.Equal(2, ActiveFid);
            OpenDocument("No");
            Assert.Equal(-1, ActiveFid);
        }

        [Fact]
        public void OpeningTheDocumentWithAStoredRecordThatIsGoneDropsItWithAWarning()
        {
            // No record 99 exists, so the stored FID is dropped.
            ActiveFid = 99;
            OpenDocument();
            Assert.Equal(-1, ActiveFid);
            Assert.Contains("Fehler: Start der Metadaten-Dokumenterweiterung", output.ToString());
        }

        [Fact]
        public void SettingsWizardsAreOfferedUnderTheExportAndImportItemsOfTheFeatureMenu()
        {
            var plugIn = new MetadataSettingDocPlugIn { Document = session.Document };
            // The wizards are offered outside Map 3D (here the stand-alone desktop), not in the map.
            Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning = Autodesk.Map.IM.Config.Product.ENV;
            try
            {
                plugIn.OnInitMenus(session.Document, new MenusEventArgs(session.Document.ContextMenus));
            }
            finally
            {
                // Restored in finally because the product is static state shared with every other
                // case, which runs as Map.
                Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning = Autodesk.Map.IM.Config.Product.Map;
            }

            var menu = session.Document.ContextMenus.Item(DocumentContextMenuType.Feature).MenuItems;
            // Each named item holds exactly one added item, and it is the very instance the
            // plug-in keeps.
            Assert.Same(plugIn.menuWizExporter, menu.Item(NamedMenuItemType.Export).MenuItems.OfType<Autodesk.Map.IM.Forms.MenuItem>().Single());
            Assert.Same(plugIn.menuWizImporter, menu.Item(NamedMenuItemType.Import).MenuItems.OfType<Autodesk.Map.IM.Forms.MenuItem>().Single());
        }

        [Fact]
        public void ImportedSettingsFileNamesTheClassesAndAFileOfAnotherVersionIsRefused()
        {
            var file = Path.Combine(Path.GetTempPath(), "md-settings-" + Guid.NewGuid() + ".xml");
            try
            {
                // A version 1.0.1 file is read, the controller is initialised, and WA_VALVE is
                // listed.
                File.WriteAllText(file, "<MetadataSettingsFile Version=\"1.0.1\"><MdSettings><MdSetting><FeatureClassName>WA_VALVE</FeatureClassName></MdSetting></MdSettings></MetadataSettingsFile>");
                var controller = new MetadataSettingsXmlController(Connection);
                controller.ReadXml(file);
                Assert.True(controller.IsInit);
                Assert.Equal(new[] { "WA_VALVE" }, controller.FeatureClassNamesInXml);

                // The same content marked 1.0.0 is refused with a version message.
                File.WriteAllText(file, "<MetadataSettingsFile Version=\"1.0.0\"><MdSettings><MdSetting><FeatureClassName>WA_VALVE</FeatureClassName></MdSetting></MdSettings></MetadataSettingsFile>");
                var older = new MetadataSettingsXmlController(Connection);
                older.ReadXml(file);
                Assert.False(older.IsInit);
                Assert.StartsWith("Metadaten-Einstellungs-Oberfläche: Falsche Version", older.MdSettingsXmlControllerMsg);
            }
            finally
            {
                // Removed even when an assert fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void InfoFormActivatesAndDeactivatesItsRecordAndOpensTheLinkedFeatures()
        {
            ActiveFid = 2;
            // Record 1 is shown in view mode, and its activate button makes it the active record
            // in place of 2.
            ShowForm("GB_MD_INFO", 1, new MdInfoDialogPlugIn(), "%View", "$APIACTIVATERECORD");
            Assert.Equal(1, ActiveFid);
            Assert.Contains("$APIRECORDSTATUS = Aktiv", output.ToString());

            // The same button on the now active record deactivates it and clears the setting.
            var form = session.Document.Dialogs.Item(Connection.FeatureClasses["GB_MD_INFO"]);
            ((Autodesk.Map.IM.Forms.Button)form.Controls.ApiItem("$APIACTIVATERECORD")).PerformClick();
            Assert.Equal(-1, ActiveFid);
            Assert.Equal("Inaktiv", ((Autodesk.Map.IM.Forms.Label)form.Controls.ApiItem("$APIRECORDSTATUS")).Text);

            ((Autodesk.Map.IM.Forms.Button)form.Controls.ApiItem("$APIOPENRELATEDFEATURES")).PerformClick();
            // Record 1 is linked to pipe 10, so that pipe's form opens.
            Assert.Contains("Form WA_PIPE shows FIDs: 10", output.ToString());
        }

        [Fact]
        public void FormOfAnEnabledClassOpensItsRecordsAndAssignsTheActiveRecord()
        {
            ActiveFid = 2;
            // The open menu shows record 1, to which pipe 10 is linked.
            ShowForm("WA_PIPE", 10, new MdDialogPlugIn(), "Metadaten/Verbundene Metadaten öffnen (...)");
            Assert.Contains("Form GB_MD_INFO shows FIDs: 1", output.ToString());

            // The assign menu also links pipe 10 to the active record 2.
            ShowForm("WA_PIPE", 10, new MdDialogPlugIn(), "Metadaten/Ausgewähltes Objekt mit einem Metadaten-Objekt verbinden (...)");
            Assert.Equal(new[] { "1:10", "2:10", "2:11" }, Links());
        }

        [Fact]
        public void FormOfAClassNotEnabledHasNoMetadataMenuAndAssigningWithoutActiveRecordIsRefused()
        {
            ShowForm("WA_VALVE", 20, new MdDialogPlugIn());
            // No metadata menu is reported for a class missing from MD_SETTINGS.
            Assert.DoesNotContain("Menu Metadaten", output.ToString());

            ActiveFid = -1;
            ShowForm("WA_PIPE", 11, new MdDialogPlugIn(), "Metadaten/Ausgewähltes Objekt mit einem Metadaten-Objekt verbinden (...)");
            // With no active record the assignment is refused, and the links stay as seeded.
            Assert.Equal(new[] { "1:10", "2:11" }, Links());
        }

        [Fact]
        public void LinkFormOpensTheLinkedFeature()
        {
            // Link 501 points at pipe 11.
            ShowForm("GB_MD_OBJECT", 501, new MdObjectDialogPlugIn(), "%View", "$APIOPENFIDFEATURE");
            Assert.Contains("Form WA_PIPE shows FIDs: 11", output.ToString());
        }

        [Fact]
        public void WorkflowLinksTheSelectedFeaturesOfEnabledClassesToTheChosenRecordOnOk()
        {
            var plugIn = new MetadataWorkflowPlugIn { WorkflowSupport = session.WorkflowSupport };
            // Builds the workflow by hand: a container with a record chooser and a feature
            // selection, closed through the plug-in's handler bound by name.
            var container = WorkflowContainerFactory.Create(plugIn.WorkflowSupport, ContainerButtons.None, "Metadaten", false);
            var choose = new WorkflowControlChooseMetadata(plugIn.WorkflowSupport, "chooseMetadata", "Metadaten", "Metadaten", "wfSPchooseMetadata");
            var selection = new FeatureSelectionData(plugIn.WorkflowSupport, null, null, "selectFeature", "Metadaten");
            container.AddUserControl(WorkflowUserControlFactory.Create(choose));
            container.AddUserControl(WorkflowUserControlFactory.Create(selection));
            container.Closed += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), plugIn, "WorkflowContainer_Closed");
            session.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(container);

            // Only the active records are offered.
            Assert.Equal(new[] { "MD-01", "MD-02" }, choose.AvailableItems.Select(i => i.Text));
            // Picks MD-02, that is record 2.
            choose.SelectedItem = choose.AvailableItems[1];
            selection.SelectedFeatures.Add(Connection.FeatureClasses["WA_PIPE"], new List<Feature> { Connection.FeatureClasses["WA_PIPE"].GetFeature(10) });
            // The valve is selected too, but its class is not enabled.
            selection.SelectedFeatures.Add(Connection.FeatureClasses["WA_VALVE"], new List<Feature> { Connection.FeatureClasses["WA_VALVE"].GetFeature(20) });
            // OK closes the container, and only pipe 10 gets linked to record 2.
            session.Execute("WFBUTTON OK");

            Assert.Equal(new[] { "1:10", "2:10", "2:11" }, Links());
        }

        [Fact]
        public void WorkflowDoesNotStartWhenNoClassIsEnabled()
        {
            using (new DialogAnswerer(output))
            {
                // An empty class list refuses the start and reports that no classes are enabled.
                Assert.False(MetadataWorkflowPlugIn.CheckWorkflowStartConditions(session.Document, false, new List<FeatureClass>()));
            }
            Assert.Contains("Keine Objektklassen aktiviert", output.ToString());
        }

        [Fact]
        public void AdministrationPageSavesTheTickedClassesAndAttachesTheRulesToThem()
        {
            // "TICK" toggles the tree node at the path that follows it; saveButton then stores the
            // ticks.
            session.UseDocumentAdminPage(new DocumentAdminPageMetadataSettings { Document = session.Document },
                new[] { "TICK", "Document/Objektklassen/Wasser/WA_VALVE (WA_VALVE)", "saveButton" });

            // WA_VALVE joins the seeded WA_PIPE, and both metadata rules become active on it.
            Assert.Equal(new[] { "101:WA_PIPE", "102:WA_VALVE" }, Rows("SELECT F_CLASS_ID || ':' || F_CLASS_NAME FROM MD_SETTINGS ORDER BY F_CLASS_ID"));
            Assert.Equal(new[] { "GB_Metadata_AD", "GB_Metadata_AIU" }, Connection.FeatureClasses["WA_VALVE"].RuleBases.Where(r => r.Active).Select(r => r.RuleDef.Name).OrderBy(n => n));
            // The page lists WA_PIPE as ticked from the seed.
            Assert.Contains("  [x] WA_PIPE (WA_PIPE)", output.ToString());
        }

        [Fact]
        public void AdministrationPageUntickingAClassRemovesItsSettingAndDeactivatesItsRules()
        {
            // Ticking the already enabled WA_PIPE unticks it, so its setting row goes and its
            // rules turn inactive.
            session.UseDocumentAdminPage(new DocumentAdminPageMetadataSettings { Document = session.Document },
                new[] { "TICK", "Document/Objektklassen/Wasser/WA_VALVE (WA_VALVE)", "saveButton", "TICK", "Document/Objektklassen/Wasser/WA_PIPE (WA_PIPE)", "saveButton" });

            Assert.Equal(new[] { "102:WA_VALVE" }, Rows("SELECT F_CLASS_ID || ':' || F_CLASS_NAME FROM MD_SETTINGS"));
            Assert.DoesNotContain(Connection.FeatureClasses["WA_PIPE"].RuleBases, r => r.Active);
        }

        [Fact]
        public void FlyInShowsTheActiveRecordDeactivatesItAndItsCommandPinsIt()
        {
            ActiveFid = 1;
            session.AttachFlyIn(new DocumentFlyInMetadata { Document = session.Document });
            // Showing the fly-in prints the active record's name number.
            session.Execute("FLYIN DocumentFlyInMetadata");
            Assert.Contains("activeMetadataLabel = MD-01", output.ToString());

            // Deactivating clears the setting and shows the no-record text.
            session.Execute("FLYIN DocumentFlyInMetadata disableMetadataButton");
            Assert.Equal(-1, ActiveFid);
            Assert.Contains("activeMetadataLabel = Kein aktives Metadatenprofil (ausgewählt).", output.ToString());

            // GB_METADATA pins the fly-in.
            Assert.True(session.Execute("GB_METADATA"));
            Assert.Contains("Fly-in Pinned", output.ToString());
        }

        [Fact]
        public void DataModelUpdateCreatesTheTablesAndTheWorkflowAndReportsTheMissingFormsTemplate()
        {
            // Opens a second, fresh document that has none of the metadata tables.
            var document = session.Application.OpenDocument(null);
            var plugIn = new StructureUpdatePlugIn();
            Assert.True(plugIn.IsModuleAvailable(document.Connection.Identifier));
            var update = new DocumentStructure(document.Connection);

            // The update creates the three tables and the workflow rows.
            plugIn.Update(update);

            Assert.All(new[] { "GB_MD_INFO", "GB_MD_OBJECT", "MD_SETTINGS" }, t => Assert.True(document.Connection.ExistsTable(t)));
            // GBBT_METADATA has no parent, and its child mdAssignMetadata names the workflow
            // plug-in in its script.
            Assert.Equal(new[] { "GBBT_METADATA:", "mdAssignMetadata:GBBT_METADATA:BELDERIX.IM.Metadata.dll|BELDERIX.IM.Metadata.WorkflowPlugIns.MetadataWorkflowPlugIn|wfAssignMetadata" },
                Rows("SELECT w.NAME || ':' || IFNULL(p.NAME || ':' || w.SCRIPT, '') FROM TB_WORKFLOW w LEFT JOIN TB_WORKFLOW p ON p.ID = w.ID_PARENT ORDER BY w.ID", document.Connection));
            // The forms template is not found, which is reported as an error starting with
            // "Maske".
            Assert.Contains(update.Messages, m => m.Key == UpdateMessageType.Error && m.Value.StartsWith("Maske"));
        }

        [Fact]
        public void ControllerListsRecordsAndLinksAndDeletesLinks()
        {
            var controller = new MetadataController(Connection);
            // The default call lists only the active records 1 and 2; passing false lists all
            // three.
            Assert.Equal(2, controller.GetMetadataFeatures().Count);
            Assert.Equal(3, controller.GetMetadataFeatures(false).Count);
            Assert.Equal(2, controller.GetMetadataObjectFeatures().Count);

            // FID 999 does not exist, so only link 500 is deleted, leaving 2:11.
            Assert.Equal(1, controller.DeleteMetadataObjectFeatures(new long[] { 500, 999 }));
            Assert.Equal(new[] { "2:11" }, Links());
        }

        /// <summary>
        /// Clears and refills the editor's answers, then runs the document plug-in's start inside a
        /// DialogAnswerer.
        /// </summary>
        private void OpenDocument(params string[] answers)
        {
            var plugIn = new MetadataDocumentPlugIn { Document = session.Document };
            Editor.Answers.Clear();
            answers.ToList().ForEach(Editor.Answers.Enqueue);
            using (new DialogAnswerer(output))
            {
                plugIn.OnInitComplete(session.Document, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows one record with one plug-in, applying the clicks in order.
        /// </summary>
        private void ShowForm(string featureClass, long fid, DialogPlugIn plugIn, params string[] clicks) =>
            session.ShowForm(session.Document.Dialogs.Item(Connection.FeatureClasses[featureClass]), new[] { plugIn }, new[] { fid }, clicks);

        /// <summary>The links as "record:feature".</summary>
        private string[] Links() => Rows("SELECT FID_METADATA_INFO || ':' || FID_FEATURE FROM GB_MD_OBJECT ORDER BY 1");

        /// <summary>
        /// Reads the first column as strings, on the session's connection unless another one is
        /// given.
        /// </summary>
        private string[] Rows(string sql, TBConnection connection = null)
        {
            var rows = new List<string>();
            using (var command = new SqliteCommand(sql, (connection ?? Connection).Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    rows.Add(reader.GetString(0));
                }
            }
            return rows.ToArray();
        }

        private void Sql(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
