/*
 * Exercises the wastewater module on a host session whose document is filled from an embedded SQL
 * script. Feature rules are called directly with event arguments built from loaded features, while
 * forms, menus and option pages are driven through the session, and the KEK import runs its
 * controller on an INTERLIS transfer file. Some steps must come in order within a test: ImportKek
 * runs before the data-carrier handlers, and scripts that add tables or columns are followed by
 * LoadMetaTables. Dispose clears the WasteWaterSettings singleton and stops the session so that
 * state written by one test does not reach the next.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.CH.Wastewater.DataModel;
using BELDERIX.IM.CH.Wastewater.DialogPlugIns;
using BELDERIX.IM.CH.Wastewater.ObjectRules;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.Wastewater.Tests
{
    /// <summary>
    /// The wastewater module in a host session on a document with the rows of Document.sql (a
    /// section between two manholes, a manhole on the section's line, a canton). The licence server
    /// refuses, so the host stops each licensed job at its check; the tests begin past it.
    /// </summary>
    public class WastewaterTests : IDisposable
    {
        /// <summary>
        /// Collects the host's messages, for example the licence refusal the first test looks for.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public WastewaterTests()
        {
            session = new HostSession(output);
            // Loaded after the start: the refused document plug-in would quit the host for every later test.
            session.Start(null);
            // The module's assembly is located through GBWastewaterWorkflows, and all the rules,
            // plug-ins and handlers tested below come from it.
            session.LoadAssemblies(new[] { typeof(GBWastewaterWorkflows).Assembly.Location });
            // Runs the whole embedded Wastewater033.sql script in one command to create and fill
            // the section, manholes, line and canton.
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Wastewater033.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
            // Reloads the connection's metadata so that FeatureClasses knows the tables the script
            // created.
            Connection.LoadMetaTables(false);
        }

        public void Dispose()
        {
            // WasteWaterSettings keeps a shared instance, and clearing it stops values set through
            // the settings page from leaking into later tests.
            Controllers.WasteWaterSettings.ClearInstance();
            session.Stop();
        }

        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// Loads one feature by class name and FID, so each call reads the row's current stored
        /// values.
        /// </summary>
        private Feature Feature(string featureClass, long fid) => Connection.FeatureClasses[featureClass].GetFeature(fid);

        [Fact]
        public void LicensedJobsStopAtTheRefusedLicenceInTheHost()
        {
            session.Execute("FORM WW_AD_CANTON 5");

            var text = output.ToString();
            // The host reports the refusal under the full name of the dialog plug-in whose form
            // was opened.
            Assert.Contains("Dialog plug-in BELDERIX.IM.CH.Wastewater.DialogPlugIns.WwAdCantonDialogPlugin: licence not available", text);
            // The ternary turns a true result into a non-null value, so the assertion passes only
            // when LicenseAvailable returns false.
            Assert.Null(new GBWastewaterFeatureRules().LicenseAvailable() ? "licensed" : null);
        }

        [Fact]
        public void SlopeAndLengthRuleComputesTheSectionFromItsLineAndManholes()
        {
            var section = Feature("WW_PI_SECTION", 1);

            // The before-insert/update rule is called with a single cancelable event for the
            // section and writes the four values into the feature's attributes.
            new GBWastewaterFeatureRules { Connection = Connection }.GB_WW_CalculateSlopeAndLengthOnSection_BIU(new[] { new FeatureCancelEventArgs(section) });

            // Plan length 50 m; bottoms of the manholes 10.0 and 9.0, pipe heights 10.0 and 9.1 (read as stored, not in single precision).
            Assert.Equal(Math.Sqrt(2500 + 1), section.Attributes["TOTAL_LENGTH"].ValueDouble, 6);
            // The total slope is the bottom drop of 1.0 over the slanted length, times 1000: 1 /
            // 50.01 × 1000 ≈ 19.996.
            Assert.Equal(1 / Math.Sqrt(2501) * 1000, section.Attributes["TOTAL_SLOPE"].ValueDouble, 6);
            // The pipe heights differ by 10.0 − 9.1 = 0.9, and 0.9² = 0.81 is added to the squared
            // plan length of 2500.
            Assert.Equal(Math.Sqrt(2500 + 0.81), section.Attributes["PIPE_LENGTH"].ValueDouble, 6);
            // The pipe slope divides by the plan length: 0.9 / 50 × 1000 = 18.0, whereas the total
            // slope above uses the slanted length.
            Assert.Equal(18.0, section.Attributes["PIPE_SLOPE"].ValueDouble, 6);
        }

        [Fact]
        public void SlopeAndLengthRuleEmptiesTheValuesOfASectionWithoutManholes()
        {
            var section = Feature("WW_PI_SECTION", 1);
            // Clearing the from-manhole and INPUT_Z leaves the rule without the start values it
            // needs.
            section.Attributes["FID_FEATURE_FROM"].Value = DBNull.Value;
            section.Attributes["INPUT_Z"].Value = DBNull.Value;

            new GBWastewaterFeatureRules { Connection = Connection }.GB_WW_CalculateSlopeAndLengthOnSection_BIU(new[] { new FeatureCancelEventArgs(section) });

            Assert.True(section.Attributes["TOTAL_LENGTH"].IsDBNull);
            Assert.True(section.Attributes["PIPE_SLOPE"].IsDBNull);
        }

        [Fact]
        public void InsertedSectionGetsItsManholesAndArrowDirectionFromItsLine()
        {
            // The new line runs from (30 40) to (0 0), so it has a plan length of 50 m, and it is
            // inserted together with section 2 by raw SQL.
            new Autodesk.Map.IM.Data.Provider.Command("INSERT INTO WW_PI_SECTION (FID, DESIGNATION) VALUES (2, 'H2'); INSERT INTO WW_LINE VALUES (22, 'LINESTRING (30 40, 0 0)', 2, 0)", Connection).ExecuteNonQuery();
            // Both the line and the section are passed as inserted features, in that order, to the
            // after-insert rules.
            var inserted = new[] { new FeatureEventArgs(Feature("WW_LINE", 22)), new FeatureEventArgs(Feature("WW_PI_SECTION", 2)) };
            var rules = new GBWastewaterFeatureRules { Connection = Connection };

            // Sets the from- and to-manhole of the section, and it is run before the arrow rule in
            // this test.
            rules.GB_WW_SetFidFromToOnSection_AI(inserted);
            rules.GB_WW_SetArrowDirOnSection_AI(inserted);

            var section = Feature("WW_PI_SECTION", 2);
            // The line starts at (30 40), and manhole 2 is expected as the from-manhole and
            // manhole 1 as the to-manhole at (0 0).
            Assert.Equal(2L, section.Attributes["FID_FEATURE_FROM"].ValueLong);
            Assert.Equal(1L, section.Attributes["FID_FEATURE_TO"].ValueLong);
            // Drawn towards the south-west (azimuth 241 gon): the arrow points upstream.
            Assert.Equal(0L, section.Attributes["ARROW_DIR"].ValueLong);
        }

        [Fact]
        public void CantonFormWarnsOfADifferentAreaAndItsButtonCopiesTheExactArea()
        {
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WW_AD_CANTON"]);
            // The form's design shows the area column.
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.DialogControls.Control("AREA"));
            var plugIn = new WwAdCantonDialogPlugin();
            // Shows the canton form on record 5 with this plug-in attached and clicks the
            // $WWCOPYAREA button, which writes the area into AREA.
            session.ShowForm(dialog, new DialogPlugIn[] { plugIn }, new[] { 5L }, new[] { "$WWCOPYAREA" });

            // The copied area, 1234.5, is read back from the stored row.
            Assert.Equal(1234.5, Feature("WW_AD_CANTON", 5).Attributes["AREA"].ValueDouble);
            var check = new RecordCheckingEventArgs();
            plugIn.OnRecordChecking(dialog, check);
            // Right after the copy the stored area matches, so the check adds no warning.
            Assert.Empty(check.Warnings);

            // The stored area is changed behind the form to a different value, 999.
            new Autodesk.Map.IM.Data.Provider.Command("UPDATE WW_AD_CANTON SET AREA = 999 WHERE FID = 5", Connection).ExecuteNonQuery();
            plugIn.OnRecordChecking(dialog, check);
            // The same event arguments are reused, and since the first check added nothing,
            // exactly one warning keyed on AREA is expected.
            Assert.Equal("AREA", Assert.Single(check.Warnings).Key);
        }

        private void WriteOidSettings()
        {
            var settings = session.Document.Settings;
            // Both OID settings are written at Dependency.ALL, and the OID tests check that new
            // OIDs start with the CH123456 prefix.
            settings.Write(BELDERIX.IM.API.Interlis2OID.Ili2OidChecker.SettingsThema, BELDERIX.IM.API.Interlis2OID.Ili2OidChecker.SettingsKeyOidType, Autodesk.Map.IM.Settings.Dependency.ALL, "STANDARDOID");
            settings.Write(BELDERIX.IM.API.Interlis2OID.Ili2OidChecker.SettingsThema, BELDERIX.IM.API.Interlis2OID.Ili2OidChecker.SettingsKeyOidPrefix, Autodesk.Map.IM.Settings.Dependency.ALL, "CH123456");
        }

        /// <summary>Imports Kek.xtf (one data carrier, "Disk 1"), or the file given, into the KEK classes of Kek.sql.</summary>
        private Import.VSA_KEK_2020.ResultStatus ImportKek(string log, string xtf = null)
        {
            // Adds the KEK classes from the embedded Kek.sql and reloads the metadata so that the
            // import can find them.
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Wastewater033.Kek.sql")))
            {
                new Autodesk.Map.IM.Data.Provider.Command(sql.ReadToEnd(), Connection).ExecuteNonQuery();
            }
            Connection.LoadMetaTables(false);
            WriteOidSettings();
            // By default the transfer file is read from the folder of the test assembly.
            xtf = xtf ?? Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "Wastewater033.Kek.xtf");
            // Run is awaited synchronously through Result. The narrative text passed here ends up
            // in the import row's NARRATIVE.
            return new Import.VSA_KEK_2020.Controller.ImportController(session.Document)
                .Run(xtf, log, "Kampagne 2024", true, new BELDERIX.IM.API.ProgressBar.ProgressDataCommandLine(false)).Result;
        }

        [Fact]
        public void KekImportWritesTheDataCarrierOfTheFileLinkedToTheImportAndItsOwner()
        {
            var log = Path.Combine(Path.GetTempPath(), "kek033.log");

            var result = ImportKek(log);

            // The log file's text is the failure message, so a failed import shows why it failed.
            Assert.True(result == Import.VSA_KEK_2020.ResultStatus.Success, File.ReadAllText(log));
            var import = Assert.Single(Connection.FeatureClasses["WW_MA_IMPORT"].GetFeatures());
            Assert.Equal("Kampagne 2024", import.Attributes["NARRATIVE"].ValueString);
            Assert.StartsWith("CH123456", import.Attributes["ILI2_OID"].ValueString);
            var device = Assert.Single(Connection.FeatureClasses["WW_MA_IN_DATA_DEVICE"].GetFeatures());
            Assert.Equal("ch000000DT000001", device.Attributes["ILI2_OID"].ValueString);
            Assert.Equal(1L, device.Attributes["ID_TYPE"].ValueLong);
            Assert.Equal("/videos/2024", device.Attributes["DEVICE_PATH"].ValueString);
            // The data carrier points back to the single import row through FID_MA_IMPORT.
            Assert.Equal(import.FID, device.Attributes["FID_MA_IMPORT"].ValueLong);
            Assert.Equal(40L, device.Attributes["FID_CONTACT_DATA_OWNER"].ValueLong);
        }

        [Fact]
        public void KekImportLeavesTheDistanceOfAManholeDamageWithoutOneEmpty()
        {
            var xtf = Path.Combine(Path.GetTempPath(), "kek033damage.xtf");
            // The manhole damage in this transfer carries a damage code but no distance element.
            File.WriteAllText(xtf, @"<?xml version=""1.0"" encoding=""UTF-8""?>
<TRANSFER xmlns=""http://www.interlis.ch/INTERLIS2.3"">
  <HEADERSECTION SENDER=""Kanalfernsehen AG"" VERSION=""2.3"" />
  <DATASECTION>
    <VSA_KEK_2020_LV95.KEK BID=""b1"">
      <VSA_KEK_2020_LV95.KEK.Untersuchung TID=""ch000000UN000001"">
        <Letzte_Aenderung>20240115</Letzte_Aenderung>
        <Bezeichnung>U1</Bezeichnung>
      </VSA_KEK_2020_LV95.KEK.Untersuchung>
      <VSA_KEK_2020_LV95.KEK.Normschachtschaden TID=""ch000000NS000001"">
        <Letzte_Aenderung>20240115</Letzte_Aenderung>
        <UntersuchungRef REF=""ch000000UN000001"" />
        <SchachtSchadencode>DAAA</SchachtSchadencode>
      </VSA_KEK_2020_LV95.KEK.Normschachtschaden>
    </VSA_KEK_2020_LV95.KEK>
  </DATASECTION>
</TRANSFER>");

            ImportKek(Path.Combine(Path.GetTempPath(), "kek033.log"), xtf);

            // Exactly one manhole damage row is expected from the file.
            var damage = Assert.Single(Connection.FeatureClasses["WW_MA_IN_DA_MANHOLE"].GetFeatures());
            Assert.True(damage.Attributes["DISTANCE"].IsDBNull);
        }

        [Fact]
        public void ChosenRootFolderMovesTheImportsDataCarriersWhereTheirFolderIs()
        {
            ImportKek(Path.Combine(Path.GetTempPath(), "kek033.log"));
            var root = Path.Combine(Path.GetTempPath(), "kek033root");
            // Only a subfolder named after the data carrier, "Disk 1", is created under the root.
            Directory.CreateDirectory(Path.Combine(root, "Disk 1"));
            var import = Connection.FeatureClasses["WW_MA_IMPORT"].GetFeatures().Single();
            // The clean-up window and the carrier form's button run this with the folder the user chose.
            var handler = new Functions.DeviceAndFilesHandler(new BELDERIX.API.Core.Logging.TraceLogger(), Connection);

            // A root that does not exist still returns true but leaves DEVICE_PATH as it was
            // imported.
            Assert.True(handler.SetAndSaveAllFilePathForImport(import.FID, Path.Combine(root, "missing")));
            Assert.Equal("/videos/2024", Connection.FeatureClasses["WW_MA_IN_DATA_DEVICE"].GetFeatures().Single().Attributes["DEVICE_PATH"].ValueString);

            Assert.True(handler.SetAndSaveAllFilePathForImport(import.FID, root));
            // With the carrier's folder present under the root, DEVICE_PATH becomes that folder.
            Assert.Equal(Path.Combine(root, "Disk 1"), Connection.FeatureClasses["WW_MA_IN_DATA_DEVICE"].GetFeatures().Single().Attributes["DEVICE_PATH"].ValueString);
        }

        [Fact]
        public void FileFormButtonFindsTheFileInTheFolderOfItsDataCarrier()
        {
            ImportKek(Path.Combine(Path.GetTempPath(), "kek033.log"));
            var folder = Path.Combine(Path.GetTempPath(), "kek033files");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "H1.mpg"), string.Empty);
            var devices = Connection.FeatureClasses["WW_MA_IN_DATA_DEVICE"];
            var device = devices.GetFeatures().Single();
            // Points the data carrier at the folder where H1.mpg was just created; UpdateFeature
            // takes the feature by ref and stores it.
            device.Attributes["DEVICE_PATH"].Value = folder;
            devices.UpdateFeature(ref device);
            // A file row named H1.mpg is inserted by raw SQL and linked to the carrier through
            // FID_DATA_DEVICE.
            new Autodesk.Map.IM.Data.Provider.Command($"INSERT INTO WW_MA_IN_DATA_FILE (FID, NAME_NUMBER, FID_DATA_DEVICE) VALUES (60, 'H1.mpg', {device.FID})", Connection).ExecuteNonQuery();

            // The file form's button runs this for its record.
            Assert.True(new Functions.DeviceAndFilesHandler(new BELDERIX.API.Core.Logging.TraceLogger(), Connection).SetAndSaveFilePath(Feature("WW_MA_IN_DATA_FILE", 60)));
            // RELATIVE_PATH gets the carrier's folder joined with the file name.
            Assert.Equal(Path.Combine(folder, "H1.mpg"), Feature("WW_MA_IN_DATA_FILE", 60).Attributes["RELATIVE_PATH"].ValueString);
        }

        [Fact]
        public void SlopeAndLengthRuleLeavesASectionWithoutLineEmpty()
        {
            // Section 2 is inserted without any WW_LINE row, so the rule has no geometry to
            // measure.
            new Autodesk.Map.IM.Data.Provider.Command("INSERT INTO WW_PI_SECTION (FID, DESIGNATION) VALUES (2, 'H2')", Connection).ExecuteNonQuery();
            var section = Feature("WW_PI_SECTION", 2);

            new GBWastewaterFeatureRules { Connection = Connection }.GB_WW_CalculateSlopeAndLengthOnSection_BIU(new[] { new FeatureCancelEventArgs(section) });

            Assert.True(section.Attributes["TOTAL_LENGTH"].IsDBNull);
        }

        [Fact]
        public void OidNodeRuleGivesTheNewManholeANodeOid()
        {
            WriteOidSettings();
            var manhole = Feature("WW_PO_MA_MANHOLE", 3);

            // The manhole and a section are passed together, but only the manhole's node OID is
            // checked.
            new Interlis2OIDNodeFeatureRule { Connection = Connection }.GB_Insert_OID_NODE_BI(new[] { new FeatureCancelEventArgs(manhole), new FeatureCancelEventArgs(Feature("WW_PI_SECTION", 1)) });

            Assert.StartsWith("CH123456", manhole.Attributes["ILI2_OID_NODE"].ValueString);
        }

        [Fact]
        public void SettingsPageStoresTheSectionPointAndComplexLabelSettings()
        {
            var page = new Settings.MIMERASettingsOptionPage { Document = session.Document };

            // Each "control=value" string sets one control on the page before the session applies
            // it.
            session.UseOptionPage(page, new[] { "createSectionPointDefaultDistTextBox=2.5", "createSectionPointAutoYesRadioButton=True", "complexLabelSeparationCharTextBox=|" });

            var settings = Controllers.WasteWaterSettings.Instance;
            Assert.Equal(2.5, settings.CreateSecPointDefDist);
            Assert.True(settings.CreateSecPointAutoCreate);
            Assert.Equal("|", settings.ComplexLabelSeparationChar);
            // The separator is also stored in the document settings at Local level under the
            // settings' own key.
            Assert.Equal("|", session.Document.Settings.ReadString("BELDERIX.IM.CH.Wastewater", settings.ItemKeyComplexLabelSeparationChar, Autodesk.Map.IM.Settings.Dependency.Local));
        }

        [Fact]
        public void DataModelStepsCreateTheReferenceRowsAndSectionProfiles()
        {
            // Ten ID_ columns are added to both the manhole and section tables, and they also form
            // the columns of the new sewer table.
            var columns = "ID_ACCESSIBILITY, ID_ACCURACY, ID_CONDITION, ID_FUNCTION, ID_FUNCTION_HIER, ID_FUNCTION_HYDR, ID_MATERIAL, ID_RENOVATION_DEMAND, ID_STATE, ID_UTILISATION".Split(',').Select(c => c.Trim());
            var sql = string.Join(" ", new[] { "WW_PO_MA_MANHOLE", "WW_PI_SECTION" }.SelectMany(t => columns.Select(c => $"ALTER TABLE {t} ADD COLUMN {c} INTEGER;")))
                + $"CREATE TABLE WW_PI_SEWER (FID INTEGER PRIMARY KEY, DESIGNATION TEXT, {string.Join(", ", columns.Select(c => c + " INTEGER"))});"
                + "CREATE TABLE WW_PI_SECTION_PROFILE (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, DATE_CREATION TEXT, DESIGNATION TEXT, ID_TYPE INTEGER, RATIO_H_W REAL);";
            new Autodesk.Map.IM.Data.Provider.Command(sql, Connection).ExecuteNonQuery();
            // The new columns and the two new tables are only visible to FeatureClasses after this
            // reload.
            Connection.LoadMetaTables(false);

            CreateOrUpdateReferenceRows.CreateOrUpdate(new Autodesk.Map.IM.Update.DocumentStructure(Connection));
            // The profile step runs twice to show that the second run adds no duplicates.
            CreateOrUpdateSectionProfiles.CreateOrUpdate(new Autodesk.Map.IM.Update.DocumentStructure(Connection));
            CreateOrUpdateSectionProfiles.CreateOrUpdate(new Autodesk.Map.IM.Update.DocumentStructure(Connection));

            var manhole = Connection.ReferenceRows.GetSelectedRow(Connection.FeatureClasses["WW_PO_MA_MANHOLE"]);
            // The reference-row step gives the manhole's selected reference row an ID_STATE of 6.
            Assert.Equal(6L, manhole.ReferenceAttributes["ID_STATE"].ValueLong);
            Assert.NotNull(Connection.ReferenceRows.GetSelectedRow(Connection.FeatureClasses["WW_PI_SEWER"]));
            // Run twice, the profiles stand once each.
            var profiles = Connection.FeatureClasses["WW_PI_SECTION_PROFILE"].GetFeatures().Select(f => f.Attributes["NAME_NUMBER"].ValueString).ToList();
            // The list has no repeated names only if the second run did not insert the profiles
            // again.
            Assert.Equal(profiles.Distinct().Count(), profiles.Count);
            Assert.Contains(Properties.Resources.SectionProfilesCircleProfileName, profiles);
        }

        [Fact]
        public void KekImportMenuItemOfTheMapShowsTheImportInTheWorkflowFlyIn()
        {
            // The licence server stand-in refuses, so the plug-in is attached as past the check.
            session.DocumentPlugIns.Add(new Import.VSA_KEK_2020.VSAKEKImportDocumentPlugIn { Document = session.Document });

            // Execute returns whether the menu path was found and clicked, and the output is shown
            // as the failure message.
            Assert.True(session.Execute("DOCMENU Map \"Doc Context Menu Import Title/Doc Context Menu VSAKEKImport Title\""), output.ToString());

            // Clicking the item puts the import user control into the workflow explorer fly-in.
            Assert.IsType<Import.VSA_KEK_2020.UI.VSAKEKImportUserControl>(session.WorkflowSupport.WorkflowExplorerFlyIn.Control);
        }

        [Fact]
        public void NonSplitPointWorkflowFindsTheManholeInsideTheSection()
        {
            // Manhole 3 lies on the section's line, and it is expected to be the only point
            // returned.
            Assert.Equal(new[] { 3L }, GBWastewaterWorkflows.FindNonSplitPoints(Connection).Select(f => f.FID));
        }
    }
}
