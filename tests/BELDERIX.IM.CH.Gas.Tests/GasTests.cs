/*
 * Tests for the gas module's feature rules, form plug-ins, option pages, workflows and data-model
 * update. Each test runs inside a host session over a SQLite document seeded with two pressure
 * zones, two pipes, two pipe lines, a valve and its point, and a site. Each test starts with a
 * fresh instance, so one test's inserts and drops do not reach another. Tests that add tables or
 * columns reload the connection's metadata before using them. Results are checked through SQL
 * queries on the document or through the text the host printed to the captured writer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Gas.DataModel;
using BELDERIX.IM.CH.Gas.DialogPlugIns;
using BELDERIX.IM.CH.Gas.ObjectRules;
using BELDERIX.IM.CH.Gas.Properties;
using BELDERIX.IM.CH.Gas.Settings;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.CH.Gas.Tests
{
    /// <summary>
    /// The gas module's jobs as the host starts them, on a document with the gas tables. The licence
    /// server refuses, so the tests begin past each check.
    /// </summary>
    public class GasTests : IDisposable
    {
        /// <summary>
        /// Receives everything the host and its dialogs print. Tests search it for resource
        /// messages, site names and highlight lists, so it must be the writer handed to the
        /// session.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Owns the document, its connection, dialogs and workflow support. It is started in the
        /// constructor and stopped in Dispose, once per test.
        /// </summary>
        private readonly HostSession session;

        public GasTests()
        {
            session = new HostSession(output);
            // Loaded after the start: the refused document plug-in would quit the host for every later test.
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(GBGasFeatureRules).Assembly.Location });
            // Creates the gas tables and the dictionary that maps class ids to table names. Zone 1
            // covers x and y 0 to 10 and zone 2 covers x 20 to 30. Pipe 100 has two lines of
            // lengths 12.5 and 7.5, both inside zone 1. The valve 300 is attached to point 400
            // through FID_ATTR and class id 5. The forms table declares the buttons and labels the
            // dialog plug-ins look up by name.
            Sql(@"CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, TOLERANCE REAL);
                  CREATE TABLE GA_POINT (FID INTEGER PRIMARY KEY, GEOM POINT, FID_ATTR INTEGER, F_CLASS_ID_ATTR INTEGER, FID_SITE INTEGER);
                  CREATE TABLE GA_LINE (FID INTEGER PRIMARY KEY, GEOM LINE, FID_ATTR INTEGER, F_CLASS_ID_ATTR INTEGER, LENGTH REAL);
                  CREATE TABLE GA_PI_PIPE (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, PIPE_LENGTH REAL, FID_PRESSUREZONE INTEGER);
                  CREATE TABLE GA_PI_DAMAGE (FID INTEGER PRIMARY KEY, GEOM POINT, FID_PIPE INTEGER, FID_PRESSUREZONE INTEGER);
                  CREATE TABLE GA_PO_VA_VALVE (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, FID_PRESSUREZONE INTEGER);
                  CREATE TABLE GA_AD_PRESSUREZONE (FID INTEGER PRIMARY KEY, GEOM POLYGON, NAME_NUMBER TEXT, DISPLAY_COLOR TEXT, DISPLAY_COLOR_DECIMAL INTEGER);
                  CREATE TABLE GA_SI_SITE (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT);
                  INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME) VALUES (1, 'GA_POINT'), (2, 'GA_LINE'), (3, 'GA_PI_PIPE'), (4, 'GA_PI_DAMAGE'), (5, 'GA_PO_VA_VALVE'), (6, 'GA_AD_PRESSUREZONE'), (7, 'GA_SI_SITE');
                  INSERT INTO GA_AD_PRESSUREZONE VALUES (1, 'POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0))', 'Zone Nord', NULL, NULL),
                                                        (2, 'POLYGON ((20 0, 30 0, 30 10, 20 10, 20 0))', 'Zone Süd', NULL, NULL);
                  INSERT INTO GA_PI_PIPE VALUES (100, 'L-1', NULL, NULL), (101, 'L-2', 5, NULL);
                  INSERT INTO GA_LINE VALUES (200, 'LINESTRING (1 1, 5 1)', 100, 3, 12.5), (201, 'LINESTRING (5 1, 9 1)', 100, 3, 7.5);
                  INSERT INTO GA_PO_VA_VALVE VALUES (300, 'S-1', NULL);
                  INSERT INTO GA_POINT VALUES (400, 'POINT (5 1)', 300, 5, NULL);
                  INSERT INTO GA_SI_SITE VALUES (500, 'Anlage 7');
                  CREATE TABLE TB_FORMS (NAME TEXT PRIMARY KEY, DEFINITION TEXT);
                  INSERT INTO TB_FORMS VALUES ('Gas.xml', '<Forms><Form FeatureClass=""GA_PI_PIPE""><Button Name=""$GACOPYLENGTH"" /></Form>
                    <Form FeatureClass=""GA_PO_VA_VALVE""><Label Name=""$APILABELSITE"" /><Button Name=""$APIBTNSITEMAP"" /><Button Name=""$APIBTNSITEFORM"" /></Form>
                    <Form FeatureClass=""GA_PI_DAMAGE""><Button Name=""$GAMAPSELECTPIPE"" /></Form></Forms>');");
            // Rereads the metadata so that FeatureClasses finds the tables just created. Each
            // later schema change in a test needs the same call before the new table or column is
            // used.
            Connection.LoadMetaTables(true);
        }

        /// <summary>
        /// The session is stopped before the connection it uses is disposed.
        /// </summary>
        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
        }

        /// <summary>
        /// Read on every use, so it always refers to the current document of the session.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void PressureZoneRulesGiveAPipeTheZoneItsGeometryLiesIn()
        {
            // The rule object is given the connection directly instead of being started through
            // the host.
            var rules = new GBGasFeatureRules { Connection = Connection };
            var line = Connection.FeatureClasses["GA_LINE"].GetFeature(200);
            var pipe = Connection.FeatureClasses["GA_PI_PIPE"].GetFeature(100);

            rules.GB_GA_SetPressureZone_G_BI(new[] { new FeatureCancelEventArgs(line) });
            rules.GB_GA_SetPressureZone_A_BI(new[] { new FeatureCancelEventArgs(pipe) });

            Assert.Equal(1L, pipe.Attributes["FID_PRESSUREZONE"].ValueLong);
        }

        [Fact]
        public void AfterInsertRuleStoresTheZoneOfAFeatureWithItsOwnGeometryAndLeavesOneOutsideAlone()
        {
            var rules = new GBGasFeatureRules { Connection = Connection };
            // Damage 600 at (25 5) lies inside zone 2. Damage 601 at (50 50) lies in neither zone.
            Sql("INSERT INTO GA_PI_DAMAGE VALUES (600, 'POINT (25 5)', NULL, NULL), (601, 'POINT (50 50)', NULL, NULL)");
            var damages = Connection.FeatureClasses["GA_PI_DAMAGE"];

            // Both features go through one call. The check reads the table back, so the rule must
            // store the zone in the database and not only in the feature objects.
            rules.GB_GA_SetPressureZone_AI(new[] { new FeatureEventArgs(damages.GetFeature(600)), new FeatureEventArgs(damages.GetFeature(601)) });

            // An empty part after the colon means FID_PRESSUREZONE is still NULL.
            Assert.Equal(new[] { "600:2", "601:" }, Rows("SELECT FID || ':' || COALESCE(FID_PRESSUREZONE, '') FROM GA_PI_DAMAGE ORDER BY FID"));
        }

        [Fact]
        public void GeometryRuleStopsCachingAtAFeatureWithoutGeometry()
        {
            var rules = new GBGasFeatureRules { Connection = Connection };
            Sql("INSERT INTO GA_LINE VALUES (202, NULL, 101, 3, 1)");
            var lines = Connection.FeatureClasses["GA_LINE"];
            var pipe = Connection.FeatureClasses["GA_PI_PIPE"].GetFeature(101);

            rules.GB_GA_SetPressureZone_G_BI(new[] { new FeatureCancelEventArgs(lines.GetFeature(202)), new FeatureCancelEventArgs(lines.GetFeature(200)) });
            rules.GB_GA_SetPressureZone_A_BI(new[] { new FeatureCancelEventArgs(pipe) });

            Assert.True(pipe.Attributes["FID_PRESSUREZONE"].IsDBNull);
        }

        [Fact]
        public void PressureZoneAttributeRuleJoinsNoGeometryOfAnotherFeatureNorOfAnEarlierInsert()
        {
            var rules = new GBGasFeatureRules { Connection = Connection };
            Sql("INSERT INTO GA_LINE VALUES (202, 'LINESTRING (21 1, 25 1)', 101, 3, 4), (203, 'LINESTRING (22 2, 24 2)', NULL, NULL, 2)");
            var lines = Connection.FeatureClasses["GA_LINE"];
            var pipe = Connection.FeatureClasses["GA_PI_PIPE"].GetFeature(101);
            var valve = Connection.FeatureClasses["GA_PO_VA_VALVE"].GetFeature(300);

            // The lines of two pipes in two zones inserted together: the valve, linked to neither, is asked no zone.
            RunWithAnswers(() =>
            {
                // One line per pipe, each in a different zone, passes through one batch before the
                // valve is handled.
                rules.GB_GA_SetPressureZone_G_BI(new[] { new FeatureCancelEventArgs(lines.GetFeature(200)), new FeatureCancelEventArgs(lines.GetFeature(202)) });
                rules.GB_GA_SetPressureZone_A_BI(new[] { new FeatureCancelEventArgs(valve) });
            });
            // A line inserted before it is linked (as the pipe workflow does) serves the next pipe, not a later valve.
            rules.GB_GA_SetPressureZone_G_BI(new[] { new FeatureCancelEventArgs(lines.GetFeature(203)) });
            rules.GB_GA_SetPressureZone_A_BI(new[] { new FeatureCancelEventArgs(pipe) });
            // The same cached line must not serve the valve that follows, so the valve stays
            // without a zone.
            rules.GB_GA_SetPressureZone_A_BI(new[] { new FeatureCancelEventArgs(valve) });

            // The zone-selection prompt never appeared in the output, so neither the valve nor the
            // pipe was asked to choose a zone.
            Assert.DoesNotContain(Resources.GBGasFeatureRulesPrintZoneSelection, output.ToString());
            Assert.Equal(2L, pipe.Attributes["FID_PRESSUREZONE"].ValueLong);
            Assert.True(valve.Attributes["FID_PRESSUREZONE"].IsDBNull);
        }

        [Fact]
        public void PipeFormCopiesTheSumOfItsLineLengthsAndAsksBeforeOverwriting()
        {
            // Opens the pipe form and clicks the copy-length button on a pipe whose length is
            // NULL. No confirmation is asked: 12.5 plus 7.5 gives 20.
            ShowForm("GA_PI_PIPE", 100, new PipeDialogPlugIn(), "%DataSelect", "$GACOPYLENGTH");
            Assert.Equal(new[] { "20" }, Rows("SELECT PIPE_LENGTH FROM GA_PI_PIPE WHERE FID = 100"));
            // Changes the stored sum to 12.5 plus 1, that is 13.5, so a second copy would
            // overwrite an existing 20.
            Sql("UPDATE GA_LINE SET LENGTH = 1 WHERE FID = 201");
            // The same dialog object stays registered with the document, so its button can be
            // clicked again after the form was shown.
            var button = (Autodesk.Map.IM.Forms.Button)session.Document.Dialogs.Item(Connection.FeatureClasses["GA_PI_PIPE"]).Controls.ApiItem("$GACOPYLENGTH");

            // Answering No to the overwrite question leaves 20 in place.
            RunWithAnswers(button.PerformClick, "No");
            Assert.Equal(new[] { "20" }, Rows("SELECT PIPE_LENGTH FROM GA_PI_PIPE WHERE FID = 100"));
            // Answering Yes writes the new sum, 13.5.
            RunWithAnswers(button.PerformClick, "Yes");
            Assert.Equal(new[] { "13.5" }, Rows("SELECT PIPE_LENGTH FROM GA_PI_PIPE WHERE FID = 100"));
        }

        [Fact]
        public void PressureZoneFormWritesTheDecimalColourOfAChangedHexColour()
        {
            var plugIn = new PressureZoneDialogPlugIn();
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["GA_AD_PRESSUREZONE"]);
            // Only a control marked as changed is converted, so ValueChanged is set along with the
            // new hex value.
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.DialogControls.Control("DISPLAY_COLOR") { Value = "#00FF00", ValueChanged = true });
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.DialogControls.Control("DISPLAY_COLOR_DECIMAL"));
            session.ShowForm(dialog, new[] { plugIn }, new[] { 1L }, new List<string>());

            // Called directly to run the conversion done before a record update.
            plugIn.OnRecordUpdating(dialog, new RecordModifyCancelEventArgs());

            // The expected decimal is the eight-digit hex value formed by FF followed by the six
            // digits of the colour.
            Assert.Equal(Convert.ToInt64("FF00FF00", 16).ToString(), dialog.Controls.Item("DISPLAY_COLOR_DECIMAL").Value);
            // The three-digit short form yields no value.
            Assert.Null(PressureZoneDialogPlugIn.GetColorLongValue("#0F0"));
        }

        [Fact]
        public void ValveFormShowsTheSiteAndLinksThePointToTheSitePickedInTheMap()
        {
            // Opens the valve form in edit mode, clicks the site map button and answers the pick
            // with site 500.
            ShowForm("GA_PO_VA_VALVE", 300, new ValveDialogPlugIn(), "%Edit", "$APIBTNSITEMAP", "500");

            // The link is written on the valve's point 400, not on the valve record.
            Assert.Equal(new[] { "400:500" }, Rows("SELECT FID || ':' || FID_SITE FROM GA_POINT"));
            // The site's name is shown on the form through the site label.
            Assert.Contains("Anlage 7", output.ToString());
        }

        [Fact]
        public void SiteFormToolBarDigitizesAnAreaOfTheSite()
        {
            // The area table of a site is created only for this test.
            Sql("CREATE TABLE GA_SI_SITE_CA (FID INTEGER PRIMARY KEY, GEOM POLYGON, FID_SITE INTEGER); INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME) VALUES (8, 'GA_SI_SITE_CA')");
            Connection.LoadMetaTables(true);
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["GA_SI_SITE"]);

            // Passes the tool-bar entry by its mouse-over text, followed by the digitized ring for
            // site 500.
            session.ShowFormToolBar(dialog, new[] { new SiteDialogPlugIn() }, new[] { 500L }, new[] { Resources.DialogPlugin_SiteCA_MouseOver, "0,0;4,0;4,4;0,4;0,0" });

            // The closed ring 0,0 to 4,4 is stored as a polygon that carries the id of the site.
            Assert.Equal(new[] { "500:POLYGON ((0 0, 4 0, 4 4, 0 4, 0 0))" }, Rows("SELECT FID_SITE || ':' || GEOM FROM GA_SI_SITE_CA"));
        }

        [Fact]
        public void LoggerFormLinksTheLineAndPointPickedInTheMapAndRefusesAWrongObject()
        {
            // Adds a logger table and replaces the whole forms definition with a form that has
            // only the two logger buttons.
            Sql("CREATE TABLE GA_MI_LOGGER (FID INTEGER PRIMARY KEY, GEOM POINT, FID_LINE INTEGER, FID_POINT INTEGER); INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME) VALUES (9, 'GA_MI_LOGGER'); INSERT INTO GA_MI_LOGGER VALUES (700, 'POINT (2 2)', NULL, NULL);" +
                "UPDATE TB_FORMS SET DEFINITION = '<Forms><Form FeatureClass=\"GA_MI_LOGGER\"><Button Name=\"$GAMAPSELECTLINE\" /><Button Name=\"$GAMAPSELECTPOINT\" /></Form></Forms>'");
            Connection.LoadMetaTables(true);

            ShowForm("GA_MI_LOGGER", 700, new LoggerDialogPlugIn(), "%View", "$GAMAPSELECTLINE", "201", "$GAMAPSELECTPOINT", "400", "$GAMAPSELECTLINE", "400");

            // The refused pick leaves the line link at 201.
            Assert.Equal(new[] { "201:400" }, Rows("SELECT FID_LINE || ':' || FID_POINT FROM GA_MI_LOGGER"));
            Assert.Contains(Resources.ErrMsgWrongObjects, output.ToString());
        }

        [Fact]
        public void ArmatureSpreadMovesTheGeneralisedSymbolsOfTheSnappedPointsOutward()
        {
            // Creates an armature class and redefines GA_POINT with an ORIENTATION column and a
            // reference to the armature. Valve point 400 is at (6 1) with orientation 90. Armature
            // 800's point 401 is at (5 1), one unit away. Armature 801 has no point at all.
            Sql(@"CREATE TABLE TB_UTILITY (NAME TEXT, LINE_FEATURE_CLASS TEXT, POINT_FEATURE_CLASS TEXT); INSERT INTO TB_UTILITY VALUES ('GAS', 'GA_LINE', 'GA_POINT');
                  CREATE TABLE GA_PO_AR_ARMATURE (FID INTEGER PRIMARY KEY, GEOM UTILITYFEATURE, ID_TYPE INTEGER); INSERT INTO GA_PO_AR_ARMATURE VALUES (800, NULL, 14), (801, NULL, 3);
                  DROP TABLE GA_POINT;
                  CREATE TABLE GA_POINT (FID INTEGER PRIMARY KEY, GEOM POINT, FID_ATTR INTEGER REFERENCES GA_PO_AR_ARMATURE (FID), F_CLASS_ID_ATTR INTEGER, FID_SITE INTEGER, ORIENTATION REAL);
                  INSERT INTO GA_POINT VALUES (400, 'POINT (6 1)', 300, 5, NULL, 90), (401, 'POINT (5 1)', 800, 10, NULL, 0);
                  CREATE TABLE GA_GEN_WP_P (FID INTEGER PRIMARY KEY, GEOM POINT, FID_ATTR INTEGER, F_CLASS_ID_ATTR INTEGER, FID_GEOM INTEGER, F_CLASS_ID_GEOM INTEGER, ORIENTATION REAL);
                  INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME) VALUES (10, 'GA_PO_AR_ARMATURE'), (11, 'GA_GEN_WP_P')");
            Connection.LoadMetaTables(true);
            // Stores SpreadDistance 2 and SnapRadius 1.5 through the real option page, so the
            // plug-in reads them from the document settings.
            using (var page = new BELLARIOSettingsOptionPage { Document = session.Document })
            {
                session.UseOptionPage(page, new[] { "SpreadDistance=2", "SnapRadius=1.5" });
            }
            // The menu path is the spread menu and then its WP entry, joined by a slash.
            var spread = Resources.DialogPlugin_AR_mnuSpread + "/" + Resources.DialogPlugin_AR_mnuSpreadWP;

            // Point 400 lies 1 unit from 401, within the 1.5 snap radius. It is expected to be
            // moved outward by the spread distance of 2, from (6 1) to (8 1).
            ShowForm("GA_PO_AR_ARMATURE", 800, new ArmatureDialogPlugIn(), spread);
            // Armature 801 has no network point, so the plug-in is expected to report its FID
            // through the wrapped error message.
            ShowForm("GA_PO_AR_ARMATURE", 801, new ArmatureDialogPlugIn(), spread);

            // One symbol row: it keeps the valve as its attribute feature (300, class 5), the
            // point 400 of class 1 as its geometry, and the point's orientation of 90.
            Assert.Equal(new[] { "POINT (8 1):300:5:400:1:90.0" }, Rows("SELECT GEOM || ':' || FID_ATTR || ':' || F_CLASS_ID_ATTR || ':' || FID_GEOM || ':' || F_CLASS_ID_GEOM || ':' || ORIENTATION FROM GA_GEN_WP_P"));
            Assert.Contains(string.Format(Resources.GenFunctionWithError, string.Format(Resources.ArmatureDialogPlugInWrongFIDError, 801)), output.ToString());
        }

        [Fact]
        public void SiteFormListsThePointsOfTheSiteByClass()
        {
            // Point 400 belongs to site 500 and point 401 to no site. Both carry valve 300.
            Sql(@"DROP TABLE GA_POINT;
                  CREATE TABLE GA_POINT (FID INTEGER PRIMARY KEY, GEOM POINT, FID_ATTR INTEGER REFERENCES GA_PO_VA_VALVE (FID), F_CLASS_ID_ATTR INTEGER, FID_SITE INTEGER);
                  INSERT INTO GA_POINT VALUES (400, 'POINT (5 1)', 300, 5, 500), (401, 'POINT (9 9)', 300, 5, NULL)");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["GA_SI_SITE"]);
            // The tree is added by the test under the name the plug-in looks for.
            var tree = new Autodesk.Map.IM.Forms.TreeView("$APITREEVIEWPOINTS");
            dialog.Controls.Add(tree);

            session.ShowForm(dialog, new[] { new SiteDialogPlugIn() }, new[] { 500L }, new List<string>());

            // A single group node is expected, since only one class has points on the site.
            var group = tree.Nodes.Cast<Autodesk.Map.IM.Forms.TreeNode>().Single();
            // A child is named by the valve's NAME_NUMBER with its FID in brackets. Point 401 is
            // outside the site and is not listed.
            Assert.Equal(new[] { "S-1 (300)" }, group.Nodes.Cast<Autodesk.Map.IM.Forms.TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void DamageFormLinksThePipePickedInTheMap()
        {
            Sql("INSERT INTO GA_PI_DAMAGE VALUES (600, 'POINT (3 1)', NULL, NULL)");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["GA_PI_DAMAGE"]);
            var plugIn = new DamageDialogPlugIn();
            session.ShowForm(dialog, new[] { plugIn }, new[] { 600L }, new List<string>());

            RunWithAnswers(() => ((Autodesk.Map.IM.Forms.Button)dialog.Controls.ApiItem("$GAMAPSELECTPIPE")).PerformClick(), "200");

            Assert.Equal(new[] { "600:100" }, Rows("SELECT FID || ':' || FID_PIPE FROM GA_PI_DAMAGE"));
        }

        [Fact]
        public void SettingsPageSavesPositiveSpreadValuesOnlyAndReadsThemBack()
        {
            using (var page = new BELLARIOSettingsOptionPage { Document = session.Document })
            {
                // Forces the page's handle so its controls exist before they are searched.
                page.CreateControl();
                page.RaiseActivatedFirstTime();
                page.Controls.Find("SpreadDistance", true).Single().Text = "2.5";
                // A zero radius is entered to check that only positive values are saved.
                page.Controls.Find("SnapRadius", true).Single().Text = "0";
                // Unloading without cancelling has to succeed, and that is the step that writes
                // the settings.
                Assert.True(page.RaiseUnload(false));
            }

            // The distance is saved under the spread key of the module's settings theme.
            Assert.Equal("2.5", session.Document.Settings.ReadString(Resources.genSettingsThema, "Spread.Distance", Dependency.MapSettings));
            // The zero radius is not written, so the key reads back as null.
            Assert.Null(session.Document.Settings.ReadString(Resources.genSettingsThema, "Spread.Snap.Radius", Dependency.MapSettings));
        }

        [Fact]
        public void SaveDatePageSwitchesTheCreationDateOfNewFeaturesOn()
        {
            Sql("ALTER TABLE GA_PI_PIPE ADD COLUMN DATE_CREATION TEXT");
            Connection.LoadMetaTables(true);
            // The host makes the page writeable for a user who may change the document's settings.
            using (var page = new OptionPageSaveDate { Document = session.Document, IsWriteable = true })
            {
                session.UseOptionPage(page, new[] { "dateCreationCheckBox=True" });
            }
            // The new pipe is created in memory only. The rule sets its attribute before any
            // insert.
            var pipe = Connection.FeatureClasses["GA_PI_PIPE"].CreateFeature();

            // The column name is passed to the rule as its argument.
            new ObjectRules.DateCreationFeatureRule { Connection = Connection }.GB_Insert_DateCreation_BI(new[] { new FeatureCancelEventArgs(pipe) }, "DATE_CREATION");

            // The stamped value must fall within the last minute.
            Assert.InRange(Convert.ToDateTime(pipe.Attributes["DATE_CREATION"].Value), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public void UserRulesStampTheUserAsTheGasAutofieldsPageSays()
        {
            Sql("ALTER TABLE GA_PI_PIPE ADD COLUMN USER_CREATION TEXT; ALTER TABLE GA_PI_PIPE ADD COLUMN USER_MODIFICATION TEXT");
            Connection.LoadMetaTables(true);
            using (var page = new OptionPageSaveDate { Document = session.Document, IsWriteable = true })
            {
                // Creation stamping is switched on and modification stamping off.
                session.UseOptionPage(page, new[] { "userCreationCheckBox=True", "userModificationCheckBox=False" });
            }
            var pipe = Connection.FeatureClasses["GA_PI_PIPE"].CreateFeature();

            new UserCreationFeatureRule { Connection = Connection }.GB_Insert_UserCreation_BI(new[] { new FeatureCancelEventArgs(pipe) }, "USER_CREATION");
            // The modification rule runs as well, to show that the unticked box keeps it from
            // writing.
            new UserModificationFeatureRule { Connection = Connection }.GB_Insert_UserModification_BIBU(new[] { new FeatureCancelEventArgs(pipe) }, "USER_MODIFICATION");

            Assert.Equal(Environment.UserName, pipe.Attributes["USER_CREATION"].ValueString);
            Assert.True(pipe.Attributes["USER_MODIFICATION"].IsDBNull);
        }

        [Fact]
        public void WorkflowsDigitizeAPressureZoneAndAPipeWithItsAttributeFeature()
        {
            // The command is accepted, but it stores no zone. The ring given to it is not closed,
            // and the query that follows proves no new zone exists.
            Assert.True(session.Execute("WORKFLOW wfCreatePressurezone \"40,0;50,0;50,10;40,10\""));
            Assert.Empty(Rows("SELECT GEOM FROM GA_AD_PRESSUREZONE WHERE FID > 2"));
            // Shares the session's workflow support, so the answers queued below reach the
            // workflows.
            var workflows = Workflows();

            // A closed ring through 40,0 stores a new zone beyond the two seeded ones.
            RunWithAnswers(workflows.CreatePressurezone, "40,0;50,0;50,10;40,10;40,0");
            // The pipe is digitized inside the new zone. Its line must be joined to a new pipe
            // record with class id 3.
            RunWithAnswers(workflows.CreateNetworkPipe, "41,1;45,1");

            Assert.Equal(new[] { "POLYGON ((40 0, 50 0, 50 10, 40 10, 40 0))" }, Rows("SELECT GEOM FROM GA_AD_PRESSUREZONE WHERE FID > 2"));
            Assert.Equal(new[] { "LINESTRING (41 1, 45 1):3" }, Rows("SELECT L.GEOM || ':' || L.F_CLASS_ID_ATTR FROM GA_LINE L JOIN GA_PI_PIPE P ON P.FID = L.FID_ATTR WHERE L.FID > 201"));
        }

        [Fact]
        public void DamageWorkflowLinksADamageOnAPipeAndRemovesOneBesideIt()
        {
            RunWithAnswers(Workflows().CreateDamage, "3,1", "3,5");

            Assert.Equal(new[] { "POINT (3 1):100" }, Rows("SELECT GEOM || ':' || FID_PIPE FROM GA_PI_DAMAGE"));
            Assert.Contains(Resources.wfMsgDamageNotOnAPipe, output.ToString());
        }

        [Fact]
        public void LoggerWorkflowDigitizesLoggersUntilTheUserStopsAndNeedsTheLoggerClass()
        {
            // Without a logger table the workflow reports an invalid data model.
            RunWithAnswers(Workflows().CreateLogger, "2,2");
            Assert.Contains(Resources.wfMsgErrorDataModelInvalid, output.ToString());
            Sql("CREATE TABLE GA_MI_LOGGER (FID INTEGER PRIMARY KEY, GEOM POINT, FID_LINE INTEGER, FID_POINT INTEGER); INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME) VALUES (9, 'GA_MI_LOGGER')");
            Connection.LoadMetaTables(true);

            // Each queued point becomes a logger. The workflow ends when the answers run out,
            // which stands for the user stopping.
            RunWithAnswers(Workflows().CreateLogger, "2,2", "3,4");

            Assert.Equal(new[] { "POINT (2 2)", "POINT (3 4)" }, Rows("SELECT GEOM || '' FROM GA_MI_LOGGER ORDER BY FID"));
        }

        [Fact]
        public void SpreadWorkflowOpensTheArmatureOfThePickedPointAndRefusesAnotherPoint()
        {
            // Armature 800 gets point 401 at (7 1). Point 400 still belongs to the valve.
            Sql(@"CREATE TABLE GA_PO_AR_ARMATURE (FID INTEGER PRIMARY KEY, GEOM UTILITYFEATURE, ID_TYPE INTEGER); INSERT INTO GA_PO_AR_ARMATURE VALUES (800, NULL, 14);
                  INSERT INTO GA_POINT VALUES (401, 'POINT (7 1)', 800, 10, NULL);
                  INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME) VALUES (10, 'GA_PO_AR_ARMATURE')");
            Connection.LoadMetaTables(true);

            // Picking the armature's point opens the armature form on 800.
            RunWithAnswers(Workflows().SpreadNetworkPoints, "401");
            // Picking the valve's point prints the message asking for an armature. The form stays
            // on 800.
            RunWithAnswers(Workflows().SpreadNetworkPoints, "400");

            Assert.Equal(new[] { 800L }, session.Document.Dialogs.Item(Connection.FeatureClasses["GA_PO_AR_ARMATURE"]).Record.Fids);
            Assert.Contains(Resources.wfSPMsgSelectArmature, output.ToString());
        }

        [Fact]
        public void SiteWorkflowMakesASiteWithTheTickedGeometries()
        {
            Sql("CREATE TABLE GA_SI_SITE_P (FID INTEGER PRIMARY KEY, GEOM POINT, FID_SITE INTEGER); INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME) VALUES (12, 'GA_SI_SITE_P')");
            Connection.LoadMetaTables(true);
            // Starts the workflow so that its fly-in controls exist before the box is ticked.
            Workflows().CreateSite();
            var control = session.WorkflowSupport.WorkflowExplorerFlyIn.Control;
            // Ticks only the point geometry, chosen by the check box's resource text.
            Descendants<System.Windows.Forms.CheckBox>(control).Single(c => c.Text == Resources.wfCSaddGeomTitlePoint).Checked = true;

            // Confirms with point 8,8 as the digitized geometry.
            session.Execute("WFBUTTON OK 8,8");

            // The new site takes FID 501 and has no name.
            Assert.Equal(new[] { "501:" }, Rows("SELECT FID || ':' || COALESCE(NAME_NUMBER, '') FROM GA_SI_SITE WHERE FID > 500"));
            Assert.Equal(new[] { "POINT (8 8):501" }, Rows("SELECT GEOM || ':' || FID_SITE FROM GA_SI_SITE_P"));
        }

        [Fact]
        public void NonSplitPointWorkflowHighlightsPointsInsideAPipeLineOnly()
        {
            Sql("ALTER TABLE GA_POINT ADD COLUMN ORIENTATION REAL; INSERT INTO GA_POINT VALUES (402, 'POINT (3 1)', 300, 5, NULL, 0)");

            RunWithAnswers(Workflows().FindNonSplitPointOnPipe);

            // Only the interior point is highlighted, and it is the last thing printed.
            Assert.EndsWith("Highlighted FIDs: 402", output.ToString().Trim());
        }

        [Fact]
        public void GeneralizationWorkflowGivesEachNetworkPointOneSymbolOfThePlan()
        {
            // Every network point gets orientation 45. Only point 400 of the valve exists in this
            // test.
            Sql(@"ALTER TABLE GA_POINT ADD COLUMN ORIENTATION REAL; UPDATE GA_POINT SET ORIENTATION = 45;
                  CREATE TABLE GA_GEN_WP_P (FID INTEGER PRIMARY KEY, GEOM POINT, FID_ATTR INTEGER, F_CLASS_ID_ATTR INTEGER, FID_GEOM INTEGER, F_CLASS_ID_GEOM INTEGER, ORIENTATION REAL);
                  INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME) VALUES (11, 'GA_GEN_WP_P')");
            Connection.LoadMetaTables(true);

            // The WP plan is generated twice. The single resulting row shows that a rerun does not
            // add a second symbol for the same point.
            RunWithAnswers(Workflows().CreateGeneralization, "WP");
            RunWithAnswers(Workflows().CreateGeneralization, "WP");

            Assert.Equal(new[] { "POINT (5 1):300:5:400:1:45.0" }, Rows("SELECT GEOM || ':' || FID_ATTR || ':' || F_CLASS_ID_ATTR || ':' || FID_GEOM || ':' || F_CLASS_ID_GEOM || ':' || ORIENTATION FROM GA_GEN_WP_P"));
        }

        [Fact]
        public void ReportWorkflowPreviewsTheChosenReport()
        {
            Sql("CREATE TABLE TB_REPORT (ID INTEGER PRIMARY KEY, NAME TEXT); INSERT INTO TB_REPORT VALUES (1, 'Druckzonen'), (2, 'Armaturen')");

            Workflows().GenerateReport();
            // Chooses the report by its name in the list box.
            session.Execute("WFCONTROL reportDataListBox=Armaturen");
            session.Execute("WFBUTTON OK");

            Assert.Contains("Report preview: Armaturen", output.ToString());
        }

        [Fact]
        public void RemovePressureZoneWorkflowDeletesThePickedZoneAndUnlinksItsFeatures()
        {
            // Pipe 100 is moved into zone 2, the zone to be removed.
            Sql("UPDATE GA_PI_PIPE SET FID_PRESSUREZONE = 2 WHERE FID = 100");
            var workflows = Workflows();
            workflows.RemovePressurezone();
            var control = workflows.WorkflowSupport.WorkflowExplorerFlyIn.Control;
            // Forces the fly-in's handle so its tree and check box can be reached.
            control.CreateControl();
            var tree = Descendants<System.Windows.Forms.TreeView>(control).Single();
            // Zone nodes are named by NAME_NUMBER with the FID in brackets.
            tree.SelectedNode = tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Single(n => n.Text == "Zone Süd (2)");
            // Ticks the only check box, which allows the linked features to be unlinked.
            Descendants<System.Windows.Forms.CheckBox>(control).Single().Checked = true;

            // Clicks the OK item found in any tool strip of the fly-in.
            Descendants<System.Windows.Forms.ToolStrip>(control).SelectMany(s => s.Items.Cast<System.Windows.Forms.ToolStripItem>()).Single(i => i.Name == "OK").PerformClick();

            Assert.Equal(new[] { "1" }, Rows("SELECT FID FROM GA_AD_PRESSUREZONE"));
            // Pipe 100 loses its zone along with the deleted zone 2. Pipe 101 had none.
            Assert.Equal(new[] { "100:", "101:" }, Rows("SELECT FID || ':' || COALESCE(FID_PRESSUREZONE, '') FROM GA_PI_PIPE ORDER BY FID"));
        }

        [Fact]
        public void DataModelUpdateCreatesTheGasModelAndItsMetadata()
        {
            // Drops every gas table so the update has to create them. A logical topology GA_GAS is
            // added over the line and point classes.
            Sql(@"DROP TABLE GA_POINT; DROP TABLE GA_LINE; DROP TABLE GA_PI_PIPE; DROP TABLE GA_PI_DAMAGE; DROP TABLE GA_PO_VA_VALVE; DROP TABLE GA_AD_PRESSUREZONE; DROP TABLE GA_SI_SITE;
                  CREATE TABLE TB_TOPOLOGY (ID INTEGER, NAME TEXT, TYPE TEXT, F_CLASSES TEXT);
                  INSERT INTO TB_TOPOLOGY VALUES (1, 'GA_GAS', 'LOGICAL', 'GA_LINE,GA_POINT')");

            // The update runs with dialogs answered, since it may ask questions while creating the
            // model.
            RunWithAnswers(() => new StructureUpdatePlugIn().Update(new DocumentStructure(Connection)));

            // Two location definitions are created, one for each generalised plan.
            Assert.Equal(new[] { "GEN UeP", "GEN WP" }, Connection.LocationDefs.Select(l => l.Name));
            // The count of redirect rows that the update writes is fixed at 21.
            Assert.Equal(21, Rows("SELECT F_TABLE_NAME FROM TB_GN_INFO_REDIRECT").Length);
            // The remove-zone workflow is filed under the acquisition group.
            Assert.Equal(new[] { "BELLARIO_ACQUISITION" }, Rows("SELECT P.NAME FROM TB_WORKFLOW W JOIN TB_WORKFLOW P ON P.ID = W.ID_PARENT WHERE W.NAME = 'gaRemovePressurezone'"));
            var gas = (Autodesk.Map.IM.Data.Doc.Topologies.LogicalTopology)Connection.Topologies["GA_GAS"];
            // The topology gets four network search conditions and one template with a single
            // condition.
            Assert.Equal(4, gas.NetworkSearchConditions.Count);
            Assert.Single(gas.NetworkSearchTemplates.Single().Conditions);
            // The damage class gets both zone rules, while the pipe class gets only the attribute
            // rule.
            Assert.Equal(new[] { "GB_GA_SetPressureZone_A_BI", "GB_GA_SetPressureZone_AI" }, Connection.FeatureClasses["GA_PI_DAMAGE"].RuleBases.Select(r => r.RuleDef.Name));
            Assert.Equal(new[] { "GB_GA_SetPressureZone_A_BI" }, Connection.FeatureClasses["GA_PI_PIPE"].RuleBases.Select(r => r.RuleDef.Name));
        }

        /// <summary>
        /// A new instance on every call. Every instance uses the session's workflow support, so the
        /// fly-in and the answers are shared.
        /// </summary>
        private GBGasWorkflows Workflows() => new GBGasWorkflows { WorkflowSupport = session.WorkflowSupport };

        /// <summary>
        /// The strings after the FID are handed to the session in order. They are menu entries,
        /// button names and the answers to picks.
        /// </summary>
        private void ShowForm(string featureClass, long fid, DialogPlugIn plugIn, params string[] clicks) =>
            session.ShowForm(session.Document.Dialogs.Item(Connection.FeatureClasses[featureClass]), new[] { plugIn }, new[] { fid }, clicks);

        /// <summary>
        /// Runs an action with the editor prompts answered from the list and the dialogs answered
        /// and printed to the output.
        /// </summary>
        private void RunWithAnswers(Action action, params string[] answers)
        {
            // The answer queue is static, so answers left over from an earlier call are cleared
            // first.
            Editor.Answers.Clear();
            // Queued in the given order. The prompts take them in that order, and running out of
            // answers ends loops such as the logger workflow.
            answers.ToList().ForEach(Editor.Answers.Enqueue);
            using (new DialogAnswerer(output))
            {
                action();
            }
        }

        /// <summary>
        /// Walks the whole control tree depth first, yielding each match before its own children.
        /// The root control itself is not included.
        /// </summary>
        private static IEnumerable<T> Descendants<T>(System.Windows.Forms.Control control) where T : System.Windows.Forms.Control =>
            control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(Descendants<T>(c)));

        /// <summary>
        /// Returns the first column of each row as text, with NULL as null, and an empty array when
        /// there are no rows.
        /// </summary>
        private string[] Rows(string sql)
        {
            var rows = new List<string>();
            using (var command = new SqliteCommand(sql, Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Invariant culture keeps decimals such as 13.5 from being written with a
                    // comma.
                    rows.Add(reader.IsDBNull(0) ? null : Convert.ToString(reader.GetValue(0), System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Runs statements against the document's database. The tests pass several statements,
        /// separated by semicolons, in one call.
        /// </summary>
        private void Sql(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
