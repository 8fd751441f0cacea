/*
 * Tests for the district heating plug-ins, each run against a fresh host session whose document is
 * built in SQLite by the constructor and extended per test through the helpers at the end. A test
 * drives one entry point: a batch command, a document menu, an object rule called directly, a form
 * shown with scripted button clicks and map picks, an option page, a workflow or the data model
 * update. Host output is captured in one writer, and database state is read back through plain
 * SQL, so the assertions check both what was printed and what was stored. Dispose stops the
 * session, closes the connection and removes the temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Control = System.Windows.Forms.Control;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.CH.DistrictHeating.DialogPlugIns;
using BELDERIX.IM.CH.DistrictHeating.ObjectRules;
using BELDERIX.IM.CH.DistrictHeating.XmlImport;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.CH.DistrictHeating.Tests
{
    /// <summary>
    /// The district heating jobs started from the host on a document with feeders 1 ("4711") and 2
    /// ("4712.2"), contact 10 ("4712.2"), the network areas 100 (0..10) and 101 (10..20) side by side,
    /// site 300 with its main surface 310 in area 100, and hydraulic node table row 320 (of node 330).
    /// The licence server refuses, so the tests begin past each check.
    /// </summary>
    public class DistrictHeatingTests : IDisposable
    {
        /// <summary>
        /// Receives everything the host session prints; assertions search its full text, so each
        /// test sees the output of the whole fixture set-up too.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// A folder unique to each test instance, created while the field is initialised, for the
        /// XML, log and image files a test writes; Dispose deletes it recursively.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dh-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Builds the base schema and rows that every test shares; tests that need pipes, points or
        /// extra tables add them with UtilityTables or Sql.
        /// </summary>
        public DistrictHeatingTests()
        {
            session = new HostSession(output);
            // Started first: the document plug-in, refused, would quit the host (see RULES).
            session.Start(null);
            // Loads the district heating assembly into the host so its commands, menus and rules
            // can be reached by name.
            session.LoadAssemblies(new[] { typeof(DistrictHeatingDocumentPlugin).Assembly.Location });
            // One ExecuteNonQuery call runs all these statements; geometries are stored as WKT
            // text, and the two areas share the edge x = 10, which the border tests rely on.
            Sql(@"CREATE TABLE DH_FEEDER (FID INTEGER PRIMARY KEY, OBJECT_ID TEXT, PERFORMANCE INTEGER, FORERUN_TEMPERATURE REAL, RUNBACK_TEMPERATURE REAL,
                      RUNBACK_TEMP_CONST REAL, GEOM POINT, FID_NETWORK_AREA INTEGER, FID_SITE INTEGER, FID_HYDRAULIC_NODE INTEGER, DATE_CREATION DATE);
                  CREATE TABLE DH_CONTACT (FID INTEGER PRIMARY KEY, OBJECT_ID TEXT, STREET TEXT, CITY TEXT, DATE_OFFER DATE, DATE_OFFER_CANCEL DATE,
                      DATE_PRE_CONTRACT DATE, DATE_CONTRACT DATE, IS_CUSTOMER INTEGER, ACTIVE INTEGER, DATE_CREATION DATE, DATE_CHANGED DATE);
                  CREATE TABLE DH_NETWORK_AREA (FID INTEGER PRIMARY KEY, NAME TEXT, GEOM POLYGON, COLOR_RGB TEXT, DISPLAY_COLOR_DECIMAL INTEGER);
                  CREATE TABLE DH_SITE (FID INTEGER PRIMARY KEY, FID_NETWORK_AREA INTEGER);
                  CREATE TABLE DH_SITE_POLYGON (FID INTEGER PRIMARY KEY, GEOM POLYGON, FID_SITE INTEGER, IS_MAIN_SURFACE INTEGER);
                  CREATE TABLE DH_HYDRAULIC_NODE_TBL (FID INTEGER PRIMARY KEY, FID_PARENT INTEGER);
                  INSERT INTO DH_FEEDER (FID, OBJECT_ID) VALUES (1, '4711'), (2, '4712.2');
                  INSERT INTO DH_CONTACT (FID, OBJECT_ID, STREET) VALUES (10, '4712.2', 'Old street');
                  INSERT INTO DH_NETWORK_AREA (FID, NAME, GEOM) VALUES (100, 'North', 'POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0))'),
                      (101, 'South', 'POLYGON ((10 0, 20 0, 20 10, 10 10, 10 0))');
                  INSERT INTO DH_SITE VALUES (300, NULL);
                  INSERT INTO DH_SITE_POLYGON VALUES (310, 'POLYGON ((1 1, 3 1, 3 3, 1 3, 1 1))', 300, 1);
                  INSERT INTO DH_HYDRAULIC_NODE_TBL VALUES (320, 330);");
        }

        /// <summary>
        /// Order matters: the session is stopped before its document's connection is closed, and
        /// the folder is deleted last.
        /// </summary>
        public void Dispose()
        {
            session.Stop();
            session.Document.Connection.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Shortcut to the document's connection; every helper and feature class lookup goes
        /// through it.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void XmlImportBatchUpdatesTheFeedersAndWritesTheirContacts()
        {
            // Input and log both live in the per-test folder, so nothing is shared between runs.
            var xml = Path.Combine(folder, "in.xml");
            var log = Path.Combine(folder, "import.log");
            // In the rows, "-1" and "0000-00-00" act as empty values: in the expected results
            // those fields come out NULL or empty. The second row joins id 4712 with ext 2 and so
            // reaches feeder "4712.2"; the third names a feeder that does not exist; the last has
            // no object_id at all.
            File.WriteAllText(xml, "<data>" +
                Row("4711", "-1", "Bahnhofstrasse 1", "Bern", "2024-02-01", "120", "85.5", "55", "-1") +
                Row("4712", "2", "", "Thun", "0000-00-00", "80", "-1", "-1", "1") +
                Row("9999", "-1", "", "", "0000-00-00", "-1", "-1", "-1", "-1") +
                "<row><field name=\"city\">Nowhere</field></row></data>");

            // Paths are quoted so that each key=value pair reaches the batch job as one argument.
            Assert.True(session.Execute($"BATCH XmlImportBatch \"LogFile={log}\" \"XMLFile={xml}\""));

            // Feeder 1 gets 120, 85.5 and 55 with no constant; feeder 2 gets 80 and the constant
            // 1, while its "-1" temperatures stay NULL.
            Assert.Equal(new[] { "1|4711|120|85.5|55.0|", "2|4712.2|80|||1.0" },
                Rows("SELECT FID || '|' || OBJECT_ID || '|' || IFNULL(PERFORMANCE, '') || '|' || IFNULL(FORERUN_TEMPERATURE, '') || '|' || IFNULL(RUNBACK_TEMPERATURE, '') || '|' || IFNULL(RUNBACK_TEMP_CONST, '') FROM DH_FEEDER ORDER BY FID"));
            // The new contact takes the next FID of the document's one sequence.
            Assert.Equal(new[] { "10|4712.2|Old street|Thun||1|1", "321|4711|Bahnhofstrasse 1|Bern|2024-02-01 00:00:00|1|1" },
                Rows("SELECT FID || '|' || OBJECT_ID || '|' || STREET || '|' || CITY || '|' || IFNULL(DATE_CONTRACT, '') || '|' || IS_CUSTOMER || '|' || ACTIVE FROM DH_CONTACT ORDER BY FID"));
            var lines = File.ReadAllText(log);
            // Written for the last row, which has no object_id field.
            Assert.Contains("WARNING xml import: no ObjId!", lines);
            Assert.Contains("WARNING xml import: The Feeder 9999 not found!", lines);
            Assert.Contains("INFO    xml import: maintenance contacts inserted count: 1", lines);
            // The summary goes to the host output, not only to the log file.
            Assert.Contains("xml import ends with warnings or errors", output.ToString());
        }

        [Fact]
        public void XmlImportBatchStopsWithoutALogFolderOrAnXmlFile()
        {
            // "import" is not a usable log folder, so the job must stop before it reads the XML
            // path.
            session.Execute($"BATCH XmlImportBatch LogFile=import XMLFile={Path.Combine(folder, "in.xml")}");
            // A valid log path but a missing XML file: the second check must also stop the job.
            session.Execute($"BATCH XmlImportBatch \"LogFile={Path.Combine(folder, "import.log")}\" \"XMLFile={Path.Combine(folder, "missing.xml")}\"");

            // The messages are matched exactly as the host prints them, placeholder included.
            Assert.Contains("xml import: Log path ({0}) is invalid!", output.ToString());
            Assert.Contains("xml import: XML path ({0}) is invalid!", output.ToString());
            // Neither run may create the log file.
            Assert.False(File.Exists(Path.Combine(folder, "import.log")));
        }

        [Fact]
        public void DocumentMenuOffersTheXmlImportWhoseFormStopsAtTheWpfProgressDialog()
        {
            // The plug-in is made and loaded by hand so that its context menu entries are
            // registered on this document.
            var plugIn = new DistrictHeatingDocumentPlugin { Document = session.Document };
            plugIn.OnLoad(session.Document, EventArgs.Empty);

            // Walks the menu path to the xml import item and clicks it, which opens the import
            // form.
            session.Execute("DOCMENU DocumentContextMenu \"DH import/export/xml import\"");

            // The form holds the WPF progress dialog, which Mono cannot load.
            Assert.Contains(": DH import/export, DH import/export/xml import", output.ToString());
            // Mono words it "Could not load type of field ...:progressBarDialog" or, once it failed before, "Invalid type ... for instance field ...:progressBarDialog".
            Assert.Matches("TypeLoadException: .*BELDERIX.IM.CH.DistrictHeating.XmlImport.XmlImportForm:progressBarDialog", output.ToString());
        }

        [Fact]
        public void NetworkAreaRulesWriteTheAreaHoldingTheFeatureAndTheSiteOfAMainSurface()
        {
            // Rules are called directly with event args, not through a save, so the test controls
            // which rule runs and in what order.
            var rules = new FeatureRules { Connection = Connection };
            var feeder = Connection.FeatureClasses["DH_FEEDER"].GetFeature(1);
            // (15 5) lies only inside area 101, which covers x 10..20.
            feeder.Geometry = Autodesk.Map.IM.Graphic.Geometry.FromWkt("POINT (15 5)");
            Connection.FeatureClasses["DH_FEEDER"].UpdateFeature(ref feeder);

            rules.GB_DH_SetNetworkArea_AI(new[] { new FeatureEventArgs(feeder) });
            // Polygon 310, spanning 1..3, lies inside area 100 and is a main surface
            // (IS_MAIN_SURFACE 1), so its site 300 takes that area.
            rules.GB_DH_SetNetworkArea_AU(new[] { new FeatureEventArgs(Connection.FeatureClasses["DH_SITE_POLYGON"].GetFeature(310)) });

            Assert.Equal("101", Scalar("SELECT FID_NETWORK_AREA FROM DH_FEEDER WHERE FID = 1"));
            Assert.Equal("100", Scalar("SELECT FID_NETWORK_AREA FROM DH_SITE WHERE FID = 300"));
        }

        [Fact]
        public void NetworkAreaRuleAsksWhichAreaOnABorderAndWritesNoneWhenTheChoiceIsClosed()
        {
            var feeder = Connection.FeatureClasses["DH_FEEDER"].GetFeature(2);
            // x = 10 is the shared edge of areas 100 and 101, so the point touches both.
            feeder.Geometry = Autodesk.Map.IM.Graphic.Geometry.FromWkt("POINT (10 5)");
            Connection.FeatureClasses["DH_FEEDER"].UpdateFeature(ref feeder);

            // The answerer closes the choice window the rule opens, which counts as choosing no
            // area.
            using (new DialogAnswerer(output))
            {
                new FeatureRules { Connection = Connection }.GB_DH_SetNetworkArea_AI(new[] { new FeatureEventArgs(feeder) });
            }

            Assert.Contains("Window \"\"Network area\" from \"Pressure zone\"\" closed", output.ToString());
            // IFNULL turns a NULL link into an empty string, so the assertion checks that the
            // feeder stays unlinked.
            Assert.Equal(string.Empty, Scalar("SELECT IFNULL(FID_NETWORK_AREA, '') FROM DH_FEEDER WHERE FID = 2"));
        }

        [Fact]
        public void NetworkAreaAttributeRuleQueriesNoGeometryOfAnotherFeatureNorOfAnEarlierInsert()
        {
            UtilityTables();
            // Point 705 of armature 601 lies in area 100, and point 706 of armature 602 lies in
            // area 101.
            Sql("INSERT INTO DH_POINT VALUES (705, 'POINT (5 5)', NULL, 601), (706, 'POINT (15 5)', NULL, 602)");
            var rules = new FeatureRules { Connection = Connection };
            var points = Connection.FeatureClasses["DH_POINT"];
            var feeder = Connection.FeatureClasses["DH_FEEDER"].GetFeature(1);
            var site = Connection.FeatureClasses["DH_SITE"].GetFeature(300);

            // The points of two armatures in two areas inserted together: the feeder, linked to neither, is asked no area.
            using (new DialogAnswerer(output))
            {
                // Geometry rule first, then the attribute rule, in the same order as a real
                // insert; the geometries the first call sees must not leak into the second.
                rules.GB_DH_SetNetworkArea_G_BI(new[] { new FeatureCancelEventArgs(points.GetFeature(705)), new FeatureCancelEventArgs(points.GetFeature(706)) });
                rules.GB_DH_SetNetworkArea_A_BI(new[] { new FeatureCancelEventArgs(feeder) });
            }
            // A main surface inserted before its site (as the site workflow does) serves the site, not a later feeder.
            rules.GB_DH_SetNetworkArea_G_BI(new[] { new FeatureCancelEventArgs(Connection.FeatureClasses["DH_SITE_POLYGON"].GetFeature(310)) });
            // The site comes after its main surface and takes area 100 from it.
            rules.GB_DH_SetNetworkArea_A_BI(new[] { new FeatureCancelEventArgs(site) });
            // The feeder comes after the site insert, yet it must not reuse the surface's
            // geometry.
            rules.GB_DH_SetNetworkArea_A_BI(new[] { new FeatureCancelEventArgs(feeder) });

            // No choice window was opened, so the feeder was never offered the two armatures'
            // areas.
            Assert.DoesNotContain("Window \"\"Network area\" from \"Pressure zone\"\" closed", output.ToString());
            Assert.Equal(100L, site.Attributes["FID_NETWORK_AREA"].ValueLong);
            // Read from the in-memory feature, because before-insert rules only set attributes on
            // the object they are given.
            Assert.True(feeder.Attributes["FID_NETWORK_AREA"].IsDBNull);
        }

        [Fact]
        public void FeederFormLinksTheSiteAndTheHydraulicNodePickedInTheMapAndRefusesOtherClasses()
        {
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["DH_FEEDER"]);
            // The buttons exist only as named controls; the plug-in finds them by name, and
            // ShowForm clicks them.
            dialog.Controls.Add(new ApiControl { Name = "$DHMAPSELECTSITE" });
            dialog.Controls.Add(new ApiControl { Name = "$DHMAPSELECTHYDRAULICNODE" });

            // The script is button, picked FID, and so on: surface 310 gives site 300, table row
            // 320 gives its parent node 330, and area 100 is not a site feature, so it is refused.
            session.ShowForm(dialog, new DialogPlugIn[] { new DhFeederDialogPlugin() }, new[] { 1L },
                new[] { "$DHMAPSELECTSITE", "310", "$DHMAPSELECTHYDRAULICNODE", "320", "$DHMAPSELECTSITE", "100" });

            // The refused third pick leaves site 300 in place.
            Assert.Equal("300|330", Scalar("SELECT FID_SITE || '|' || FID_HYDRAULIC_NODE FROM DH_FEEDER WHERE FID = 1"));
            Assert.Contains("Not found a DH-Host-Feature.", output.ToString());
        }

        [Fact]
        public void NetworkAreaFormStoresTheChangedColourAsDecimal()
        {
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["DH_NETWORK_AREA"]);
            var plugIn = new DhNetworkAreaDialogPlugin();
            // The form is shown first, so the plug-in is bound to record 100 before the controls
            // it reads are added.
            session.ShowForm(dialog, new DialogPlugIn[] { plugIn }, new[] { 100L }, new string[0]);
            // ValueChanged marks the colour as edited; the plug-in converts only a changed colour.
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.DialogControls.Control("COLOR_RGB") { Value = "#FF8000", ValueChanged = true });
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.DialogControls.Control("DISPLAY_COLOR_DECIMAL"));

            // Called directly to simulate saving the record.
            plugIn.OnRecordUpdating(dialog, new RecordModifyCancelEventArgs());

            // "#FF8000" with a full alpha byte in front is 0xFFFF8000, which is 4294934528 as an
            // unsigned number.
            Assert.Equal("4294934528", dialog.Controls.Item("DISPLAY_COLOR_DECIMAL").Value);
        }

        [Fact]
        public void SaveDatePageSwitchesTheCreationDateOfNewFeaturesOn()
        {
            // The host makes the page writeable for a user who may change the document's settings.
            session.UseOptionPage(new OptionPageSaveDate { Document = session.Document, IsWriteable = true }, new[] { "dateCreationCheckBox=True" });
            // Feeder 1 has no creation date in the fixture.
            var feeder = Connection.FeatureClasses["DH_FEEDER"].GetFeature(1);

            // The rule is given the column to fill; it writes the date only when the option page
            // has switched this on.
            new DateCreationFeatureRule { Connection = Connection }.GB_Insert_DateCreation_BI(new[] { new FeatureCancelEventArgs(feeder) }, "DATE_CREATION");

            Assert.Contains("Option page Automatic field calculation", output.ToString());
            // Checked on the feature in memory, as with the other before-insert rules.
            Assert.False(feeder.Attributes["DATE_CREATION"].IsDBNull);
        }

        [Fact]
        public void InterlisPageStoresTheOidTypeAndPrefix()
        {
            // Each string sets a named control of the page to a value before the page is saved.
            session.UseOptionPage(new OptionPageIli2 { Document = session.Document }, new[] { "oidTypeComboBox=STANDARDOID", "prefixTextBox=CH1234AB" });

            Assert.Contains("Option page ili2 Options", output.ToString());
            Assert.Contains("Options saved", output.ToString());
            // Reads the settings back through the checker, which must accept STANDARDOID with this
            // prefix.
            Assert.True(new BELDERIX.IM.API.Interlis2OID.Ili2OidChecker().GetAndCheckOidTypeAndPrefix(session.Document.Settings, out _, out var prefix));
            Assert.Equal("CH1234AB", prefix);
        }

        [Fact]
        public void ReportPageStoresItsHeaderRows()
        {
            var logo = Path.Combine(folder, "logo.png");
            // A real PNG is written so that the LogoPath field points at a loadable image.
            using (var bitmap = new System.Drawing.Bitmap(300, 60))
            {
                bitmap.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            }

            session.UseOptionPage(new OptionPageReport { Document = session.Document }, new[] { "ReOpHeaRow01=Fernwaerme", "LogoPath=" + logo });

            Assert.Contains("Option page District heating", output.ToString());
            // Read at document level (Dependency.ALL) from the reports section, where the page
            // stores its header rows.
            Assert.Equal("Fernwaerme", session.Document.Settings.ReadString("BELDERIX.Reports.Options", "ReOpHeaRow01", Autodesk.Map.IM.Settings.Dependency.ALL));
        }

        [Fact]
        public void PointFormCopiesTheHeightOfItsPointAndCalculatesThePipeAxisBelowIt()
        {
            UtilityTables();
            Sql(@"ALTER TABLE DH_ARMATURE ADD COLUMN HEIGHT_PIPE_TOP REAL;
                  ALTER TABLE DH_ARMATURE ADD COLUMN HEIGHT_PIPE_AXIS REAL;
                  ALTER TABLE DH_PIPE ADD COLUMN DIAMETER_OUTSIDE REAL;
                  UPDATE DH_PIPE SET DIAMETER_OUTSIDE = 200;
                  CREATE TABLE DH_CONN (FID INTEGER PRIMARY KEY, FID_FROM INTEGER, F_CLASS_ID_FROM INTEGER, FID_TO INTEGER, F_CLASS_ID_TO INTEGER);
                  INSERT INTO DH_CONN VALUES (901, 701, 0, 510, 20);
                  CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT);
                  INSERT INTO TB_DICTIONARY VALUES (20, 'DH_LINE');");
            // Reloads the metadata so that the new columns and tables become visible to the
            // feature classes.
            Connection.LoadMetaTables(true);
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["DH_ARMATURE"]);
            dialog.Controls.Add(new ApiControl { Name = "$APIBTNCOPYZTO" });

            // First the copy button, then the menu entry that calculates the axis; the second step
            // uses the height the first one wrote.
            session.ShowForm(dialog, new DialogPlugIn[] { new DhArmatureDialogPlugin() }, new[] { 601L }, new[] { "$APIBTNCOPYZTO", "&DH calculations/Pipe axis" });

            // The point's height 400.5 is the pipe's top; its axis lies half of the 200 mm pipe lower.
            Assert.Equal("400.5|400.4", Scalar("SELECT HEIGHT_PIPE_TOP || '|' || ROUND(HEIGHT_PIPE_AXIS, 3) FROM DH_ARMATURE WHERE FID = 601"));
        }

        [Fact]
        public void NetworkAreaButtonLinksTheAreaPickedInTheMapButNoneWhereAreasOverlap()
        {
            // Area 102 lies wholly inside area 101, so any point in it belongs to two areas.
            Sql(@"CREATE TABLE DH_HYDRAULIC_NODE (FID INTEGER PRIMARY KEY, FID_NETWORK_AREA INTEGER); INSERT INTO DH_HYDRAULIC_NODE VALUES (330, NULL);
                  INSERT INTO DH_NETWORK_AREA (FID, NAME, GEOM) VALUES (102, 'Inner south', 'POLYGON ((12 2, 18 2, 18 8, 12 8, 12 2))');");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["DH_HYDRAULIC_NODE"]);
            dialog.Controls.Add(new ApiControl { Name = "$APISELECTNETWORKAREA" });

            using (new DialogAnswerer(output))
            {
                // The answerer confirms the message box; (5,5) lies only in area 100, and (15,5)
                // lies in both 101 and 102.
                session.ShowForm(dialog, new DialogPlugIn[] { new DhHydraulicNodeDialogPlugin() }, new[] { 330L }, new[] { "$APISELECTNETWORKAREA", "5,5", "$APISELECTNETWORKAREA", "15,5" });
            }

            // The second, ambiguous pick leaves the first link in place.
            Assert.Equal("100", Scalar("SELECT FID_NETWORK_AREA FROM DH_HYDRAULIC_NODE WHERE FID = 330"));
            Assert.Contains("The selected point lies on the boundary of 2 or more pressure zones.", output.ToString());
        }

        [Fact]
        public void PipeDamageFormLinksThePipeOfThePickedLineAndOpensItsForm()
        {
            UtilityTables();
            Sql("CREATE TABLE DH_PIPE_DAMAGE (FID INTEGER PRIMARY KEY, FID_PIPE INTEGER); INSERT INTO DH_PIPE_DAMAGE VALUES (850, NULL);");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["DH_PIPE_DAMAGE"]);
            dialog.Controls.Add(new ApiControl { Name = "$APIBTNSELECTINMAP" });
            dialog.Controls.Add(new ApiControl { Name = "$APIBTNOPENFORM" });

            // In View the line of pipe 501, then a point of an armature (no pipe);
            // the open-form button follows the new link at the next mode changes.
            session.ShowForm(dialog, new DialogPlugIn[] { new DhPipeDamageDialogPlugin() }, new[] { 850L }, new[] { "$APIBTNSELECTINMAP", "510", "$APIBTNSELECTINMAP", "701", "%Edit", "%View", "$APIBTNOPENFORM" });

            Assert.Equal("501", Scalar("SELECT FID_PIPE FROM DH_PIPE_DAMAGE WHERE FID = 850"));
            // The pipe dialog must now hold record 501.
            Assert.Equal(501, session.Document.Dialogs.Item(Connection.FeatureClasses["DH_PIPE"]).Record.Fid());
        }

        [Fact]
        public void SiteDamageFormLinksTheSiteOfAPickedSiteSurfaceOnly()
        {
            // Feeder 1 is given a site so that a pick of it could wrongly resolve to site 301.
            Sql(@"CREATE TABLE DH_SITE_DAMAGE (FID INTEGER PRIMARY KEY, FID_SITE INTEGER); INSERT INTO DH_SITE_DAMAGE VALUES (860, NULL);
                  UPDATE DH_FEEDER SET FID_SITE = 301 WHERE FID = 1;");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["DH_SITE_DAMAGE"]);
            dialog.Controls.Add(new ApiControl { Name = "$APIBTNSELECTINMAP" });

            // The main surface 310 of site 300, then feeder 1 (no site surface, though it names site 301).
            session.ShowForm(dialog, new DialogPlugIn[] { new DhSiteDamageDialogPlugin() }, new[] { 860L }, new[] { "$APIBTNSELECTINMAP", "310", "$APIBTNSELECTINMAP", "1" });

            Assert.Equal("300", Scalar("SELECT FID_SITE FROM DH_SITE_DAMAGE WHERE FID = 860"));
        }

        [Fact]
        public void SegmentSurfaceFormLinksTheSegmentOfAPickedSegmentLine()
        {
            UtilityTables();
            // Registers a second utility, DH_STR, whose line class points at segments, so the pick
            // resolves through that utility's line and attribute class.
            Sql(@"CREATE TABLE DH_STR_POINT (FID INTEGER PRIMARY KEY, GEOM POINT, FID_ATTR INTEGER REFERENCES DH_SEGMENT(FID));
                  CREATE TABLE DH_SEGMENT_SURFACE (FID INTEGER PRIMARY KEY, FID_SEGMENT INTEGER);
                  INSERT INTO TB_UTILITY VALUES ('DH_STR', 'DH_STR_LINE', 'DH_STR_POINT');
                  INSERT INTO DH_SEGMENT VALUES (401, 'S1');
                  INSERT INTO DH_STR_LINE VALUES (410, 'LINESTRING (0 0, 10 0)', 401);
                  INSERT INTO DH_SEGMENT_SURFACE VALUES (870, NULL);");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["DH_SEGMENT_SURFACE"]);
            dialog.Controls.Add(new ApiControl { Name = "$DHMAPSELECTSEGMENT" });

            session.ShowForm(dialog, new DialogPlugIn[] { new DhSegmentSurfaceDialogPlugin() }, new[] { 870L }, new[] { "%Edit", "$DHMAPSELECTSEGMENT", "410" });

            Assert.Equal("401", Scalar("SELECT FID_SEGMENT FROM DH_SEGMENT_SURFACE WHERE FID = 870"));
        }

        [Fact]
        public void SegmentCreationDigitizesASegmentAndLaysFeederAndReturnPipesBesideIt()
        {
            UtilityTables();
            // The workflow control is built directly and reads its digitizing input from the
            // editor's answer queue.
            var control = new BELDERIX.IM.CH.DistrictHeating.Workflows.WfSegmentCreation(session.WorkflowSupport);
            // One line from (0,0) to (10,0), then an empty answer that ends the input.
            new[] { "0,0;10,0", "" }.ToList().ForEach(Editor.Answers.Enqueue);

            ((System.Windows.Forms.Button)Controls(control).Single(c => c.Name == "BtnStart")).PerformClick();

            Assert.Equal(new[] { "LINESTRING (0 0, 10 0)" }, Rows("SELECT GEOM FROM DH_STR_LINE"));
            Assert.Equal(new[] { "4|LINESTRING (0 -1, 10 -1)", "5|LINESTRING (10 1, 0 1)" },
                Rows("SELECT p.ID_OPERATION_MODE || '|' || l.GEOM FROM DH_LINE l JOIN DH_PIPE p ON p.FID = l.FID_ATTR WHERE l.FID <> 510 ORDER BY 1"));
        }

        [Fact]
        public void NonSplitPointSearchFindsThePointsInsideAPipeButNotThoseOnItsVertices()
        {
            UtilityTables();
            // The three data objects give the builder its data keys, resource names and settings
            // key.
            var builder = new BELDERIX.IM.API.Utility.FindNonSplitPointOnSectionContainerBuilder(session.WorkflowSupport, Connection.Utilities["DH"],
                new BELDERIX.IM.API.Utility.FindNonSplitPointOnSectionContainerBuilder.DataIdentifiers("ChosenFeatureClassData", "ChosenFeatureData"),
                new BELDERIX.IM.API.Utility.FindNonSplitPointOnSectionContainerBuilder.ResourcesData("District heating", "GBDH_ACQUISITION"),
                new BELDERIX.IM.API.Utility.FindNonSplitPointOnSectionContainerBuilder.SettingsData("BELDERIX.IM.CH.DistrictHeating", "LastFClassPointSplitOnPipe"));
            session.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(builder.BuildContainer());

            // Runs the search over the container's default choices.
            session.Execute("WFBUTTON OK");

            Assert.Contains("Workflow fly-in message: DH_POINT: 1 (702)", output.ToString());
        }

        [Fact]
        public void SiteCreationMakesASiteOfTheMainSurfaceAndLinksTheTickedPointsToIt()
        {
            UtilityTables();
            Sql("CREATE TABLE DH_SITE_LINE (FID INTEGER PRIMARY KEY, GEOM LINE, FID_SITE INTEGER); CREATE TABLE DH_SITE_POINT (FID INTEGER PRIMARY KEY, GEOM POINT, FID_SITE INTEGER);");
            new BELDERIX.IM.CH.DistrictHeating.Workflows.WorkflowPlugin { WorkflowSupport = session.WorkflowSupport }.CreateSite();
            // Ticks the option that asks for further points after the surface.
            session.Execute("WFCONTROL \"Add more points=True\"");

            // The main surface, two points, the end of the points, and no second site.
            session.Execute("WFBUTTON OK \"4,4;8,4;8,8;4,8;4,4\" 5,5 6,6 \"\" \"\"");

            // The new site takes the next FID of the document's one sequence.
            Assert.Equal(new[] { "706" }, Rows("SELECT FID FROM DH_SITE WHERE FID > 300"));
            // The digitized square becomes the main surface of the new site.
            Assert.Equal(new[] { "POLYGON ((4 4, 8 4, 8 8, 4 8, 4 4))|706|1" }, Rows("SELECT GEOM || '|' || FID_SITE || '|' || IS_MAIN_SURFACE FROM DH_SITE_POLYGON WHERE FID > 310"));
            Assert.Equal(new[] { "POINT (5 5)|706", "POINT (6 6)|706" }, Rows("SELECT GEOM || '|' || FID_SITE FROM DH_SITE_POINT ORDER BY FID"));
            // No lines were digitized, so none may be stored.
            Assert.Empty(Rows("SELECT FID FROM DH_SITE_LINE"));
        }

        [Fact]
        public void GeneralizationCopiesTheSelectedPipeLineIntoTheLinesOfTheChosenPlan()
        {
            UtilityTables();
            // DH_GEN_WP_L is registered as class 21 and DH_LINE as class 20.
            Sql(@"CREATE TABLE DH_GEN_WP_L (FID INTEGER PRIMARY KEY, GEOM LINE, LENGTH REAL, FID_ATTR INTEGER, F_CLASS_ID_ATTR INTEGER, F_CLASS_ID_GEOM INTEGER);
                  CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT);
                  INSERT INTO TB_DICTIONARY VALUES (20, 'DH_LINE'), (21, 'DH_GEN_WP_L');");
            Connection.LoadMetaTables(true);
            // The plan "GEN WP" names class 21 as its line class, which is where copies go.
            Connection.LocationDefs.Add(new Autodesk.Map.IM.Data.Doc.LocationDef { Name = "GEN WP", LineFeatureClassID = 21 });
            new BELDERIX.IM.CH.DistrictHeating.Workflows.WorkflowPlugin { WorkflowSupport = session.WorkflowSupport }.CreateGeneralization();
            session.Execute("WFCONTROL \"selectGenComboBox=GEN WP\" \"Workflows Select World View=True\" selectedFeatures=DH_LINE=510");

            session.Execute("WFBUTTON OK");

            Assert.Equal(new[] { "LINESTRING (0 0, 10 0, 10 10)|20.0|510|20|20" },
                Rows("SELECT GEOM || '|' || LENGTH || '|' || FID_ATTR || '|' || F_CLASS_ID_ATTR || '|' || F_CLASS_ID_GEOM FROM DH_GEN_WP_L"));
        }

        [Fact]
        public void SiteWorkflowsRefuseADocumentWithoutTheDistrictHeatingUtility()
        {
            // UtilityTables is not called here, so there is no DH utility; the answerer dismisses
            // the error message.
            using (new DialogAnswerer(output))
            {
                new BELDERIX.IM.CH.DistrictHeating.Workflows.WorkflowPlugin { WorkflowSupport = session.WorkflowSupport }.CreateSite();
            }

            Assert.Contains(BELDERIX.IM.CH.DistrictHeating.Properties.Resources.wfMsgErrorDataModelInvalid, output.ToString());
            // No workflow container may be shown after the refusal.
            Assert.Null(session.WorkflowSupport.WorkflowExplorerFlyIn.Control);
        }

        [Fact]
        public void PipeFormCalculatesThePipeLengthFromItsLinesAndTheHeightsOfTheirEnds()
        {
            UtilityTables();
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["DH_PIPE"]);
            dialog.Controls.Add(new ApiControl { Name = "$DHCALCULATEPIPELENGTH" });

            session.ShowForm(dialog, new DialogPlugIn[] { new DhPipeDialogPlugin() }, new[] { 501L }, new[] { "$DHCALCULATEPIPELENGTH" });

            // 20 along the plan, 15 up: sqrt(400 + 225).
            Assert.Equal("25", Scalar("SELECT TOTAL_PIPE_LENGTH FROM DH_PIPE WHERE FID = 501"));
        }

        [Fact]
        public void StaticNodeFormLinksItsNodeToTheSectionOpenInTheOtherFormOnlyWhenBothShowARecord()
        {
            // A logical topology that joins the static node and section classes.
            Sql(@"CREATE TABLE DH_STATIC_NODE (FID INTEGER PRIMARY KEY);
                  CREATE TABLE DH_STATIC_SECTION (FID INTEGER PRIMARY KEY);
                  CREATE TABLE TB_TOPOLOGY (ID INTEGER PRIMARY KEY, NAME TEXT, TYPE TEXT, F_CLASSES TEXT);
                  INSERT INTO DH_STATIC_NODE VALUES (801);
                  INSERT INTO DH_STATIC_SECTION VALUES (802);
                  INSERT INTO TB_TOPOLOGY VALUES (7, 'DH_STAT', 'LOGICAL', 'DH_STATIC_NODE,DH_STATIC_SECTION');");
            var nodes = session.Document.Dialogs.Item(Connection.FeatureClasses["DH_STATIC_NODE"]);

            // The first press comes while no section form shows a record, so it must be refused
            // with a message.
            session.ShowFormToolBar(nodes, new DialogPlugIn[] { new LogicalTopoDlgPlugin() }, new[] { 801L }, new[] { "Please select a section" });
            // Shows section 802, giving the second press a target.
            session.Document.Dialogs.Item(Connection.FeatureClasses["DH_STATIC_SECTION"]).Show(new[] { 802L });
            session.ShowFormToolBar(nodes, new DialogPlugIn[] { new LogicalTopoDlgPlugin() }, new[] { 801L }, new[] { "Please select a section" });

            Assert.Contains("Tool bar button Please select a section (ConnectFeatures)", output.ToString());
            Assert.Contains("Message \"Topology update\": Only the static feature class is allowed", output.ToString());
            // Exactly one link is stored, from node 801 to section 802 in topology 7.
            Assert.Equal(new[] { "7|801|802|FlowsToward" }, Rows("SELECT TOPOLOGY_ID || '|' || FROM_FID || '|' || TO_FID || '|' || FLOW FROM TB_LTOPO_LINK"));
        }

        [Fact]
        public void SiteFormDigitizesPointsOfTheSite()
        {
            Sql("CREATE TABLE DH_SITE_POINT (FID INTEGER PRIMARY KEY, GEOM POINT, FID_SITE INTEGER);");
            // Presses the Point tool, digitizes (2,2), then ends with an empty answer; the new
            // point is linked to the site open in the form.
            session.ShowFormToolBar(session.Document.Dialogs.Item(Connection.FeatureClasses["DH_SITE"]), new DialogPlugIn[] { new DhSiteDialogPlugin() }, new[] { 300L }, new[] { "Point", "2,2", "" });

            Assert.Equal(new[] { "POINT (2 2)|300" }, Rows("SELECT GEOM || '|' || FID_SITE FROM DH_SITE_POINT"));
        }

        [Fact]
        public void DataModelUpdateMakesTheModulesTablesWorkflowsIndexesAndRules()
        {
            // The update helper runs against the same connection that the assertions then query.
            var updateHelper = new Autodesk.Map.IM.Update.DocumentStructure(Connection);

            // Answers any questions the update asks on its own.
            using (new DialogAnswerer(output))
            {
                new BELDERIX.IM.CH.DistrictHeating.DataModel.StructureUpdatePlugIn().Update(updateHelper);
            }

            // Checks that both ILI2OID tables exist in SQLite's catalogue.
            Assert.Equal("2", Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name IN ('DH_PIPE_ILI2OID', 'DH_FEEDER_ILI2OID')"));
            // The acquisition group comes first, three workflows sit under it, and the non-split
            // search stands alone, in ID order.
            Assert.Equal(new[] { "GBDH_ACQUISITION|", "SegmentCreation|GBDH_ACQUISITION", "SiteCreation|GBDH_ACQUISITION", "dhCreateGeneralization|GBDH_ACQUISITION", "waFindNonSplitPointOnPipe|" },
                Rows("SELECT w.NAME || '|' || IFNULL(p.NAME, '') FROM TB_WORKFLOW w LEFT JOIN TB_WORKFLOW p ON p.ID = w.ID_PARENT ORDER BY w.ID"));
            // Each site geometry class redirects its info to the DH_SITE dialog through its
            // FID_SITE.
            Assert.Equal(new[] { "DH_SITE_LINE|DH_SITE", "DH_SITE_POINT|DH_SITE", "DH_SITE_POLYGON|DH_SITE" }, Rows("SELECT F_TABLE_NAME || '|' || DIALOG_TABLE_NAME FROM TB_GN_INFO_REDIRECT WHERE INFO_FILTER LIKE 'FID in (select FID_SITE from %' ORDER BY 1"));
            // IndexOf returns -1 for a missing attribute, so this attribute must be absent after
            // the update.
            Assert.Equal(-1, Connection.FeatureClasses["DH_STATIC_NODE"].Attributes.IndexOf("ATTR_297622"));
            Assert.Equal(2, Connection.LocationDefs.Count);
            // Checks that rules were attached to their classes by name.
            Assert.Contains(Connection.FeatureClasses["DH_SITE_POLYGON"].RuleBases, r => r.RuleDef.Name == "GB_DH_SetNetworkArea_AU");
            Assert.Contains(Connection.FeatureClasses["DH_PIPE"].RuleBases, r => r.RuleDef.Name == "GB_Insert_DateCreation_BI");
        }

        /// <summary>The utility DH: pipe 501 on line 510 (0,0)-(10,0)-(10,10), points 701 (height 400.5) on its start, 704 (415.5) on its end, 702 inside and 703 beside it; segments.</summary>
        private void UtilityTables() =>
            Sql(@"CREATE TABLE DH_SEGMENT (FID INTEGER PRIMARY KEY, NAME TEXT);
                  CREATE TABLE DH_STR_LINE (FID INTEGER PRIMARY KEY, GEOM LINE, FID_ATTR INTEGER REFERENCES DH_SEGMENT(FID));
                  CREATE TABLE DH_PIPE (FID INTEGER PRIMARY KEY, ID_OPERATION_MODE INTEGER, TOTAL_PIPE_LENGTH REAL);
                  CREATE TABLE DH_LINE (FID INTEGER PRIMARY KEY, GEOM LINE, FID_ATTR INTEGER REFERENCES DH_PIPE(FID));
                  CREATE TABLE DH_ARMATURE (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT);
                  CREATE TABLE DH_POINT (FID INTEGER PRIMARY KEY, GEOM POINT, Z REAL, FID_ATTR INTEGER REFERENCES DH_ARMATURE(FID));
                  CREATE TABLE TB_UTILITY (NAME TEXT, LINE_FEATURE_CLASS TEXT, POINT_FEATURE_CLASS TEXT);
                  INSERT INTO TB_UTILITY VALUES ('DH', 'DH_LINE', 'DH_POINT');
                  INSERT INTO DH_PIPE VALUES (501, 4, NULL);
                  INSERT INTO DH_LINE VALUES (510, 'LINESTRING (0 0, 10 0, 10 10)', 501);
                  INSERT INTO DH_ARMATURE VALUES (601, 'A1');
                  INSERT INTO DH_POINT VALUES (701, 'POINT (0 0)', 400.5, 601), (702, 'POINT (10 5)', NULL, NULL), (703, 'POINT (5 5)', NULL, NULL), (704, 'POINT (10 10)', 415.5, NULL);");

        /// <summary>
        /// Builds one XML row with every field the import reads; the three offer dates are fixed to
        /// the empty value, and the field names must match the importer's, including the
        /// constant's.
        /// </summary>
        private static string Row(string id, string ext, string street, string city, string contract, string performance, string forerun, string runback, string constant) =>
            $"<row><field name=\"object_id\">{id}</field><field name=\"object_id_ext\">{ext}</field><field name=\"street\">{street}</field><field name=\"city\">{city}</field>" +
            $"<field name=\"date_offer\">0000-00-00</field><field name=\"date_offer_cancel\">0000-00-00</field><field name=\"date_pre_contract\">0000-00-00</field>" +
            $"<field name=\"date_contract\">{contract}</field><field name=\"performance\">{performance}</field><field name=\"forerun_temperature\">{forerun}</field>" +
            $"<field name=\"runback_temperature\">{runback}</field><field name=\"runbck_temp_const\">{constant}</field></row>";

        /// <summary>
        /// Depth first with each parent before its children, over all nesting levels.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        /// <summary>
        /// Runs one or more statements straight on the SQLite database, outside the document's
        /// transactions.
        /// </summary>
        private void Sql(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row as text; NULL or no row gives an empty string.
        /// </summary>
        private string Scalar(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                return Convert.ToString(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Returns the first column of every row as text, in query order.
        /// </summary>
        private string[] Rows(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                var rows = new System.Collections.Generic.List<string>();
                while (reader.Read())
                {
                    rows.Add(Convert.ToString(reader.GetValue(0)));
                }
                return rows.ToArray();
            }
        }
    }
}
