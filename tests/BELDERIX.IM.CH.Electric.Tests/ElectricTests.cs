/*
 * Runs the Electric part's plug-ins, feature rules, data-model update and Adaptricity export on a
 * small SQLite electric document, one test at a time. xUnit makes a new instance of the class for
 * each test, so each test gets a fresh HostSession and the same fixture rows from the constructor.
 * Dispose stops the session after each test and then disposes the connection. Tests add their own
 * tables with Sql, add form layouts with Forms, and reload the meta tables so new classes become
 * feature classes. They then call rules directly or open forms through ShowForm, which clicks menu
 * paths in order. Assertions read values back with Rows, from feature attributes, or from the text
 * the session wrote to output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.CH.Electric.DataModel;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using BELDERIX.IM.CH.Electric.DialogPlugIns;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity;
using BELDERIX.IM.CH.Electric.ObjectRules;
using Belderix.Host;
using log4net;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.CH.Electric.Tests
{
    /// <summary>
    /// The Electric jobs started from the host on a small electric document: a supply area (a square
    /// of 100 m in LV95), a switch (EL_SWITCH 1) and a breaker (EL_BREAKER 2) 40 m apart in it, joined
    /// by a conductor (EL_CONDUCTOR 3), and the breaker model "B-1". The licence
    /// server refuses, so the tests begin past each check.
    /// </summary>
    public class ElectricTests : IDisposable
    {
        /// <summary>
        /// Collects everything the host session writes. Tests search it for warnings, for dialog
        /// windows and for the option page's control dump.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        /// <summary>
        /// Builds the shared fixture. Because a new instance is made per test, rows changed by one
        /// test never reach another.
        /// </summary>
        public ElectricTests()
        {
            session = new HostSession(output);
            // The part's document plug-in is not started by the host here: its licence check, refused,
            // would quit the application; the tests make the plug-ins they need past the check.
            session.Start(null);
            // The schema and rows every test starts from. TB_DICTIONARY maps class ids 1001–1003
            // to the switch, breaker and conductor tables. EL_POINT links geometry to them through
            // FID_ATTR and F_CLASS_ID_ATTR: point 11 at x 2600010 belongs to switch 1, and point
            // 12 at x 2600050 belongs to breaker 2. Both points lie inside area 7, which covers x
            // 2600000–2600100 and y 1200000–1200100. The breaker's rated current of 630 differs
            // from the 400 of its model B-1. The conductor's length is NULL.
            Sql(@"CREATE TABLE EL_VOLTAGE_TBD (ID INTEGER PRIMARY KEY, VALUE TEXT);
                  CREATE TABLE EL_SWITCH (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, FID_SUPPLY_AREA INTEGER, USER_FLAG TEXT, USER_FLAG_MODEL TEXT, ID_NOMINAL_VOLTAGE INTEGER, ID_VOLTAGE INTEGER);
                  CREATE TABLE EL_BREAKER (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, RATED_CURRENT REAL, USER_FLAG_MODEL TEXT, FID_SUPPLY_AREA INTEGER, ID_NOMINAL_VOLTAGE INTEGER, ID_VOLTAGE INTEGER);
                  CREATE TABLE EL_BREAKER_MODEL (FID INTEGER PRIMARY KEY, USER_FLAG_MODEL TEXT, RATED_CURRENT REAL);
                  CREATE TABLE EL_CONDUCTOR (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, ID_MATERIAL INTEGER, CONDUCTOR_LENGTH REAL, USER_FLAG_MODEL TEXT);
                  CREATE TABLE EL_CONDUCTOR_MODEL (FID INTEGER PRIMARY KEY, USER_FLAG_MODEL TEXT, ID_MATERIAL INTEGER);
                  CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, READ_ONLY INTEGER, TOPIC_ID INTEGER);
                  CREATE TABLE TB_UTILITY (NAME TEXT, LINE_FEATURE_CLASS TEXT, POINT_FEATURE_CLASS TEXT);
                  INSERT INTO TB_UTILITY VALUES ('EL', 'EL_LINE', 'EL_POINT');
                  CREATE TABLE EL_POINT (FID INTEGER PRIMARY KEY, GEOM POINT, FID_ATTR INTEGER, F_CLASS_ID_ATTR INTEGER);
                  CREATE TABLE EL_LINE (FID INTEGER PRIMARY KEY, GEOM LINE, FID_ATTR INTEGER REFERENCES EL_CONDUCTOR (FID));
                  CREATE TABLE EL_SUPPLY_AREA (FID INTEGER PRIMARY KEY, GEOM POLYGON, NAME_NUMBER TEXT, DISPLAY_COLOR TEXT, DISPLAY_COLOR_DECIMAL INTEGER);
                  INSERT INTO EL_VOLTAGE_TBD VALUES (1, '0.4 kV');
                  INSERT INTO EL_SWITCH VALUES (1, 'S1', NULL, NULL, NULL, 1, 1);
                  INSERT INTO EL_BREAKER VALUES (2, 'B1', 630, 'B-1', NULL, 1, 1);
                  INSERT INTO EL_BREAKER_MODEL VALUES (1, 'B-1', 400);
                  INSERT INTO EL_CONDUCTOR VALUES (3, 'C1', NULL, NULL, 'C-1');
                  INSERT INTO TB_DICTIONARY VALUES (1001, 'EL_SWITCH', 0, 1), (1002, 'EL_BREAKER', 0, 1), (1003, 'EL_CONDUCTOR', 0, 1);
                  INSERT INTO EL_POINT VALUES (11, 'POINT (2600010 1200010)', 1, 1001), (12, 'POINT (2600050 1200010)', 2, 1002);
                  INSERT INTO EL_LINE VALUES (13, 'LINESTRING (2600010 1200010, 2600050 1200010)', 3);
                  INSERT INTO EL_SUPPLY_AREA VALUES (7, 'POLYGON ((2600000 1200000, 2600100 1200000, 2600100 1200100, 2600000 1200100, 2600000 1200000))', 'Area 7', '#00FF00', NULL);");
            // Reloads the meta tables after the tables are created, so FeatureClasses finds them.
            // Tests that add tables later reload again, either directly or through Forms.
            Connection.LoadMetaTables(true);
        }

        /// <summary>
        /// Stops the session before disposing the connection, so the session no longer uses it once
        /// it is closed.
        /// </summary>
        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
        }

        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void DataModelUpdateMakesTheTablesAndAttachesTheFeatureRules()
        {
            // The document has the electric model up to 24.0.3: the update makes the extension's
            // tables and runs the one step the document lacks (25.0.1, the feature rules).
            Connection.TbSettings.Insert(new Autodesk.Map.IM.Data.Doc.TbSetting("DATAMODEL", "84.10.7", "ALL", null, "24.0.3"));

            // Runs the structure update over the connection. The asserts below read its effects
            // from the connection afterwards: the new table, the attached rule bases and the
            // DATAMODEL setting.
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));

            Assert.True(Connection.ExistsTable("EL_DUCT_RENTING_CONTACT"));
            Assert.Contains(Connection.RuleBases, r => r.RuleDef.Name == "GB_EL_SetSupplyArea_G_BI" && r.FeatureClass.Name == "EL_POINT");
            Assert.Contains(Connection.RuleBases, r => r.RuleDef.Name == "GB_EL_SetSupplyArea_A_BI" && r.FeatureClass.Name == "EL_SWITCH");
            // The supply-area rules are expected on the point geometry class and the device class,
            // but not on the area class itself.
            Assert.DoesNotContain(Connection.RuleBases, r => r.FeatureClass.Name == "EL_SUPPLY_AREA");
            // The DATAMODEL setting now reads 25.0.1, so the update records the last step it ran.
            Assert.Equal("25.0.1", Connection.TbSettings.GetSetting("DATAMODEL", "84.10.7", "ALL", null).Value);
        }

        [Fact]
        public void VoltageDomainStepsAddTheColourAndFlagColumns()
        {
            // Calls the two voltage-domain steps directly, with no version check: first the colour
            // columns, then the flag columns.
            var updateHelper = new DocumentStructure(Connection);
            HandleVoltageDomain.AddColorColumns(updateHelper);
            HandleVoltageDomain.AddIsNominalAndOperationColumns(updateHelper);

            // The existing voltage row 1 is expected to get #000000 in the new DISPLAY_COLOR
            // column, so the step fills rows already present, not only new ones.
            Assert.Equal(new[] { "#000000" }, Rows("SELECT DISPLAY_COLOR FROM EL_VOLTAGE_TBD WHERE ID = 1"));
            Assert.Contains("IS_NOMINAL", Columns("EL_VOLTAGE_TBD"));
            Assert.Contains("IS_OPERATION", Columns("EL_VOLTAGE_TBD"));
        }

        [Fact]
        public void SupplyAreaRulesGiveANewDeviceTheAreaItsPointLiesIn()
        {
            // The rule gets only the connection. Each test then calls the geometry handler first
            // and the attribute handler second, as an insert of point then device would.
            var rule = new SupplyAreaFeatureRule { Connection = Connection };
            var point = Connection.FeatureClasses["EL_POINT"].GetFeature(11);
            var device = Connection.FeatureClasses["EL_SWITCH"].GetFeature(1);

            // Point 11 lies at (2600010, 1200010), inside area 7's square, so switch 1, linked to
            // it, is expected to get 7.
            rule.GB_EL_SetSupplyArea_G_BI(new[] { new FeatureCancelEventArgs(point) });
            rule.GB_EL_SetSupplyArea_A_BI(new[] { new FeatureCancelEventArgs(device) });

            Assert.Equal(7, device.Attributes["FID_SUPPLY_AREA"].ValueLong);
        }

        [Fact]
        public void SupplyAreaRulesGiveEachDeviceOfOneInsertTheAreaOfItsOwnPoint()
        {
            // Adds area 8, which covers x 2600200–2600300. It moves the breaker's point 12 to x
            // 2600250, inside area 8, so the two devices now lie in different areas.
            Sql(@"INSERT INTO EL_SUPPLY_AREA VALUES (8, 'POLYGON ((2600200 1200000, 2600300 1200000, 2600300 1200100, 2600200 1200100, 2600200 1200000))', 'Area 8', NULL, NULL);
                  UPDATE EL_POINT SET GEOM = 'POINT (2600250 1200010)' WHERE FID = 12");
            var rule = new SupplyAreaFeatureRule { Connection = Connection };
            var points = Connection.FeatureClasses["EL_POINT"];
            var device = Connection.FeatureClasses["EL_SWITCH"].GetFeature(1);
            var breaker = Connection.FeatureClasses["EL_BREAKER"].GetFeature(2);

            // Wraps the calls in DialogAnswerer, so any window the rule opens is answered and its
            // text goes to output rather than blocking the test.
            using (new DialogAnswerer(output))
            {
                // Both points go in one call, then each device in its own call. The expected (7,
                // 8) shows that each device takes the area of its own point, not of the first
                // point in the batch.
                rule.GB_EL_SetSupplyArea_G_BI(new[] { new FeatureCancelEventArgs(points.GetFeature(11)), new FeatureCancelEventArgs(points.GetFeature(12)) });
                rule.GB_EL_SetSupplyArea_A_BI(new[] { new FeatureCancelEventArgs(device) });
                rule.GB_EL_SetSupplyArea_A_BI(new[] { new FeatureCancelEventArgs(breaker) });
            }

            Assert.Equal((7L, 8L), (device.Attributes["FID_SUPPLY_AREA"].ValueLong, breaker.Attributes["FID_SUPPLY_AREA"].ValueLong));
        }

        [Fact]
        public void SupplyAreaAttributeRuleJoinsNoPointOfAnotherDeviceNorOfAnEarlierInsert()
        {
            // Adds switch 4, which no point links to, and point 14, which has no FID_ATTR. Point
            // 14 at (2600020, 1200020) lies in area 7.
            Sql(@"INSERT INTO EL_SUPPLY_AREA VALUES (8, 'POLYGON ((2600200 1200000, 2600300 1200000, 2600300 1200100, 2600200 1200100, 2600200 1200000))', 'Area 8', NULL, NULL);
                  UPDATE EL_POINT SET GEOM = 'POINT (2600250 1200010)' WHERE FID = 12;
                  INSERT INTO EL_SWITCH VALUES (4, 'S4', NULL, NULL, NULL, 1, 1);
                  INSERT INTO EL_POINT (FID, GEOM) VALUES (14, 'POINT (2600020 1200020)')");
            var rule = new SupplyAreaFeatureRule { Connection = Connection };
            var points = Connection.FeatureClasses["EL_POINT"];
            var device = Connection.FeatureClasses["EL_SWITCH"].GetFeature(1);
            var other = Connection.FeatureClasses["EL_SWITCH"].GetFeature(4);

            // The points of the switch and the breaker, in two areas, inserted together: a switch linked to neither is asked no area.
            using (new DialogAnswerer(output))
            {
                rule.GB_EL_SetSupplyArea_G_BI(new[] { new FeatureCancelEventArgs(points.GetFeature(11)), new FeatureCancelEventArgs(points.GetFeature(12)) });
                // Switch 4 follows a two-point insert whose points belong to other devices. It
                // must not take either area, and no window may be opened to choose between them.
                rule.GB_EL_SetSupplyArea_A_BI(new[] { new FeatureCancelEventArgs(other) });
            }
            // A point inserted before it is linked serves the next device, not a later one.
            rule.GB_EL_SetSupplyArea_G_BI(new[] { new FeatureCancelEventArgs(points.GetFeature(14)) });
            rule.GB_EL_SetSupplyArea_A_BI(new[] { new FeatureCancelEventArgs(device) });
            rule.GB_EL_SetSupplyArea_A_BI(new[] { new FeatureCancelEventArgs(other) });

            // No "Window" text in output means no dialog was shown at any step.
            Assert.DoesNotContain("Window", output.ToString());
            // Switch 1 takes area 7 from unlinked point 14, inserted just before it. Switch 4,
            // called after, stays NULL, so the point is used once.
            Assert.Equal(7L, device.Attributes["FID_SUPPLY_AREA"].ValueLong);
            Assert.True(other.Attributes["FID_SUPPLY_AREA"].IsDBNull);
        }

        [Fact]
        public void SupplyAreaRuleLeavesADeviceOutsideEveryAreaWithout()
        {
            // Moves point 11 to (2600500, 1200500), beyond area 7's maximum of 2600100 on both
            // axes, so no area contains it.
            Sql("UPDATE EL_POINT SET GEOM = 'POINT (2600500 1200500)' WHERE FID = 11");
            var rule = new SupplyAreaFeatureRule { Connection = Connection };
            var device = Connection.FeatureClasses["EL_SWITCH"].GetFeature(1);

            rule.GB_EL_SetSupplyArea_G_BI(new[] { new FeatureCancelEventArgs(Connection.FeatureClasses["EL_POINT"].GetFeature(11)) });
            rule.GB_EL_SetSupplyArea_A_BI(new[] { new FeatureCancelEventArgs(device) });

            // With no containing area, the attribute is left DBNull, not set to some default.
            Assert.True(device.Attributes["FID_SUPPLY_AREA"].IsDBNull);
        }

        [Fact]
        public void BreakerFormWarnsOfValuesThatDifferFromItsModel()
        {
            // Breaker 2 has RATED_CURRENT 630 while its model B-1 has 400. The plug-in is expected
            // to write a warning naming that column to output.
            ShowForm("EL_BREAKER", 2, new BreakerDialogPlugIn());

            Assert.Contains("Warning RATED_CURRENT", output.ToString());
        }

        [Fact]
        public void PointFeatureFormsShowTheCoordinatesOfTheirPoint()
        {
            // Adds fault thrower 4 and riser 5, each with its own point row linked by FID_ATTR.
            // Their coordinates differ, so each form's label can be told apart.
            Sql(@"CREATE TABLE EL_FAULT_THROWER (FID INTEGER PRIMARY KEY, USER_FLAG_MODEL TEXT); CREATE TABLE EL_FAULT_THROWER_MODEL (FID INTEGER PRIMARY KEY, USER_FLAG_MODEL TEXT);
                  CREATE TABLE EL_RISER (FID INTEGER PRIMARY KEY, USER_FLAG_MODEL TEXT); CREATE TABLE EL_RISER_MODEL (FID INTEGER PRIMARY KEY, USER_FLAG_MODEL TEXT);
                  INSERT INTO EL_FAULT_THROWER VALUES (4, 'F-1'); INSERT INTO EL_POINT VALUES (14, 'POINT (2600070 1200020)', 4, 1004);
                  INSERT INTO EL_RISER VALUES (5, 'R-1'); INSERT INTO EL_POINT VALUES (15, 'POINT (2600080 1200030)', 5, 1005);");
            // Gives each of the three forms a label named $APISHOWCOORDINATE, which the plug-ins
            // are expected to fill.
            Forms("<Form FeatureClass=\"EL_BREAKER\"><Label Name=\"$APISHOWCOORDINATE\" /></Form><Form FeatureClass=\"EL_FAULT_THROWER\"><Label Name=\"$APISHOWCOORDINATE\" /></Form><Form FeatureClass=\"EL_RISER\"><Label Name=\"$APISHOWCOORDINATE\" /></Form>");

            var breaker = ShowForm("EL_BREAKER", 2, new BreakerDialogPlugIn());
            var faultThrower = ShowForm("EL_FAULT_THROWER", 4, new FaultThrowerDialogPlugIn());
            var riser = ShowForm("EL_RISER", 5, new RiserDialogPlugIn());

            // The expected text is x then y, with three decimals and ’ as the thousands separator.
            // The breaker's point 12 at (2600050, 1200010) becomes "2’600’050.000 /
            // 1’200’010.000".
            Assert.Equal("2’600’050.000 / 1’200’010.000", ((Label)breaker.Controls.ApiItem("$APISHOWCOORDINATE")).Text);
            Assert.Equal("2’600’070.000 / 1’200’020.000", ((Label)faultThrower.Controls.ApiItem("$APISHOWCOORDINATE")).Text);
            Assert.Equal("2’600’080.000 / 1’200’030.000", ((Label)riser.Controls.ApiItem("$APISHOWCOORDINATE")).Text);
        }

        [Fact]
        public void AdaptricityExportWritesTheConductorAndTheDevicesAtItsEnds()
        {
            // A new Guid in the folder name keeps runs apart. The finally block deletes the folder
            // and its files even when an assert fails.
            var folder = Path.Combine(Path.GetTempPath(), "adaptricity-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            try
            {
                // The exporter data takes the connection and a log4net logger. The grid name and
                // output folder are set before CreateFileForExport, which must return true before
                // features are given.
                var data = new AdaptricityExporterData(Connection, LogManager.GetLogger(GetType()));
                data.SetGridInfos("Test grid");
                data.SetOutputDirectory(folder);
                Assert.True(data.CreateFileForExport());
                data.ConductorsFeatures = new List<Feature> { Connection.FeatureClasses["EL_CONDUCTOR"].GetFeature(3) };

                // ProgressDataCommandLine gives the exporter a progress target that needs no
                // window.
                new AdaptricityExporter(data).Run(new ProgressDataCommandLine(false));

                // Single requires exactly one file matching *_AdaptricityExport.xml in the folder;
                // none or several fail the test.
                var grid = XDocument.Load(Directory.GetFiles(folder, "*_AdaptricityExport.xml").Single()).Root;
                var line = grid.Element("LINE").Element("Line");
                Assert.Equal("0.04", line.Attribute("LengthInKilometer").Value);
                // The switch is expected under DISCSWITCH and the breaker under LOADSWITCH, each
                // listed once by its NAME_NUMBER.
                Assert.Equal(new[] { "S1" }, grid.Element("DISCSWITCH").Elements().Select(e => e.Attribute("Name").Value));
                Assert.Equal(new[] { "B1" }, grid.Element("LOADSWITCH").Elements().Select(e => e.Attribute("Name").Value));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DocumentPlugInRegistersTheExportCommandOfTheMap()
        {
            // The command opens the export form, a WinForms control holding the WPF progress
            // window, which does not load under Mono; the export itself is the next test's.
            var plugIn = new BELDERIX.IM.CH.Electric.DocumentPlugins.ElectricDocumentPlugIn { Document = session.Document };
            // The registry is read once before the plug-in loads, so the next assert checks its
            // contents before OnLoad runs.
            _ = session.CommandRegistry;
            Assert.False(session.CommandRegistry.Contains("EL_EXPORTADAPTRICITY"));

            // OnLoad is called directly with the session's document, in place of the host starting
            // the plug-in.
            plugIn.OnLoad(session.Document, EventArgs.Empty);

            Assert.True(session.CommandRegistry.Contains("EL_EXPORTADAPTRICITY"));
        }

        [Fact]
        public void ConductorFormCopiesTheLengthOfItsLinesIntoAnEmptyConductorLength()
        {
            ShowForm("EL_CONDUCTOR", 3, new ConductorDialogPlugIn(), "Conductor Dialog Plug In Menu Calculations Text/Conductor Dialog Plug In Menu Copy Length Text");

            Assert.Equal(new[] { "40" }, Rows("SELECT CONDUCTOR_LENGTH FROM EL_CONDUCTOR WHERE FID = 3"));
        }

        [Fact]
        public void UserFlagModelRuleFillsOnlyTheModelFlag()
        {
            // Switch 1 starts with both USER_FLAG and USER_FLAG_MODEL NULL, so any value after the
            // call comes from the rule.
            var device = Connection.FeatureClasses["EL_SWITCH"].GetFeature(1);

            new UserFlagModuleFeatureRule { Connection = Connection }.GB_Insert_UserFlagModel_BI(new[] { new FeatureCancelEventArgs(device) });

            // The model flag must parse as a Guid, while USER_FLAG must stay DBNull. This rule
            // touches only its own column.
            Assert.True(Guid.TryParse(device.Attributes["USER_FLAG_MODEL"].ValueString, out _));
            Assert.True(device.Attributes["USER_FLAG"].IsDBNull);
        }

        [Fact]
        public void UserFlagRuleGivesANewFeatureAGuidAndKeepsAGivenOne()
        {
            var rule = new UserFlagFeatureRule { Connection = Connection };
            var switches = Connection.FeatureClasses["EL_SWITCH"];
            // Switch 1 has a NULL USER_FLAG. The second feature is new and given "KEEP" before the
            // rule runs, and both go in one call.
            var fresh = switches.GetFeature(1);
            var flagged = switches.CreateFeature();
            flagged.Attributes["USER_FLAG"].Value = "KEEP";

            // One call with both event args checks that each feature in the batch is handled on
            // its own: one gets a Guid and the other keeps its value.
            rule.GB_Insert_UserFlag_BI(new[] { new FeatureCancelEventArgs(fresh), new FeatureCancelEventArgs(flagged) });

            Assert.True(Guid.TryParse(fresh.Attributes["USER_FLAG"].ValueString, out _));
            Assert.Equal("KEEP", flagged.Attributes["USER_FLAG"].ValueString);
        }

        [Fact]
        public void CrossSectionOriginRuleMovesItsLabelsToItButLeavesOnesPlacedElsewhere()
        {
            // Origin 20 has a point and orientation 1.5. Label 21 has no geometry yet. Label 22
            // sits elsewhere with orientation 0.
            Sql(@"CREATE TABLE EL_CS_ORIGIN (FID INTEGER PRIMARY KEY, GEOM POINT, ORIENTATION REAL);
                  CREATE TABLE EL_CS_ORIGIN_TBL (FID INTEGER PRIMARY KEY, GEOM POINT, ORIENTATION REAL, FID_PARENT INTEGER REFERENCES EL_CS_ORIGIN (FID), LABEL_TEXT TEXT);
                  INSERT INTO EL_CS_ORIGIN VALUES (20, 'POINT (2600020 1200020)', 1.5);
                  INSERT INTO EL_CS_ORIGIN_TBL VALUES (21, NULL, NULL, 20, 'new'), (22, 'POINT (2600090 1200090)', 0, 20, 'moved');");
            // Reloads the meta tables so the two new tables are known as feature classes before
            // the rule looks them up.
            Connection.LoadMetaTables(true);
            var rule = new CsOriginFeatureRulePlugIn { Connection = Connection };

            // This after-update rule takes FeatureEventArgs, not the cancel args of the
            // before-insert rules.
            rule.GB_Align_CSOrigin_LabelGeometry_AU(new[] { new FeatureEventArgs(Connection.FeatureClasses["EL_CS_ORIGIN"].GetFeature(20)) });

            // Label 21 is expected to take the origin's point and 1.5, while label 22 keeps its
            // own place. SQLite prints its REAL 0 as "0.0" in the concatenation.
            Assert.Equal(new[] { "21:POINT (2600020 1200020):1.5", "22:POINT (2600090 1200090):0.0" }, Rows("SELECT FID || ':' || GEOM || ':' || ORIENTATION FROM EL_CS_ORIGIN_TBL ORDER BY FID"));
        }

        [Fact]
        public void CircuitButtonSumsTheLengthsOfItsConductors()
        {
            // Conductor 3 (120.5) and conductor 4 (80) belong to circuit 30, and conductor 5
            // (1000) belongs to none. The expected sum is 120.5 + 80 = 200.5; conductor 5 must be
            // left out.
            Sql(@"ALTER TABLE EL_CONDUCTOR ADD COLUMN FID_CIRCUIT INTEGER;
                  CREATE TABLE EL_CIRCUIT (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, COMPUTED_LENGTH REAL);
                  INSERT INTO EL_CIRCUIT VALUES (30, 'K1', NULL);
                  UPDATE EL_CONDUCTOR SET CONDUCTOR_LENGTH = 120.5, FID_CIRCUIT = 30 WHERE FID = 3;
                  INSERT INTO EL_CONDUCTOR (FID, NAME_NUMBER, CONDUCTOR_LENGTH, FID_CIRCUIT) VALUES (4, 'C2', 80, 30), (5, 'C3', 1000, NULL);");
            Forms(@"<Form FeatureClass=""EL_CIRCUIT""><Button Name=""$APICALCULATELENGTHBUTTON"" /><TreeView Name=""$APIINFOTREEVIEW"" /></Form>");

            // The clicks run in order: "%Edit" first, then the calculate-length button.
            ShowForm("EL_CIRCUIT", 30, new CircuitDialogPlugIn(), "%Edit", "$APICALCULATELENGTHBUTTON");

            Assert.Equal(new[] { "200.5" }, Rows("SELECT COMPUTED_LENGTH FROM EL_CIRCUIT WHERE FID = 30"));
        }

        [Fact]
        public void CircuitTreeDetachesAConductor()
        {
            Sql(@"ALTER TABLE EL_CONDUCTOR ADD COLUMN FID_CIRCUIT INTEGER;
                  CREATE TABLE EL_CIRCUIT (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, COMPUTED_LENGTH REAL);
                  INSERT INTO EL_CIRCUIT VALUES (30, 'K1', NULL);
                  UPDATE EL_CONDUCTOR SET FID_CIRCUIT = 30 WHERE FID = 3;");
            Forms(@"<Form FeatureClass=""EL_CIRCUIT""><TreeView Name=""$APIINFOTREEVIEW"" /></Form>");
            var dialog = ShowForm("EL_CIRCUIT", 30, new CircuitDialogPlugIn());
            // The conductor node's text is read from the built tree, the first child of the first
            // root node, so the click path below matches whatever text the plug-in gave it.
            var conductorNode = ((TreeView)dialog.Controls.ApiItem("$APIINFOTREEVIEW")).Nodes[0].Nodes[0].Text;

            // The path names the tree control, then the node path with "/" between parent and
            // child, then the context-menu item.
            session.ClickTreeNodeMenu(dialog, new[] { "$APIINFOTREEVIEW", "Circuit Dialog Plug In Circuit Tree Node Text/" + conductorNode, "Circuit Dialog Plug In Detach Circuit From Conductor" });

            // FID_CIRCUIT is expected to be NULL after detaching. Convert.ToString turns DBNull
            // into an empty string, hence "".
            Assert.Equal(new[] { "" }, Rows("SELECT FID_CIRCUIT FROM EL_CONDUCTOR WHERE FID = 3"));
        }

        [Fact]
        public void LightTreeAddsAsManyLuminairesAsItsRepresentationHasLamps()
        {
            // Light 40 has representation 4 and no luminaires yet. The tables for luminaires,
            // ropes and lamps are created empty.
            Sql(@"CREATE TABLE EL_LIGHT (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, ID_REPRESENTATION INTEGER, POWER REAL, USER_FLAG_MODEL TEXT);
                  CREATE TABLE EL_LIGHT_MODEL (FID INTEGER PRIMARY KEY, USER_FLAG_MODEL TEXT);
                  CREATE TABLE EL_LUMINAIRE (FID INTEGER PRIMARY KEY, FID_LIGHT INTEGER, POWER REAL);
                  CREATE TABLE EL_LIGHT_ROPE (FID INTEGER PRIMARY KEY, FID_LIGHT INTEGER);
                  CREATE TABLE EL_LAMP (FID INTEGER PRIMARY KEY, FID_LUMINAIRE INTEGER, POWER REAL);
                  INSERT INTO EL_LIGHT VALUES (40, 'L1', 4, NULL, 'L-1');");
            Forms(@"<Form FeatureClass=""EL_LIGHT""><TreeView Name=""$APIINFOTREEVIEW"" /></Form>");
            var dialog = ShowForm("EL_LIGHT", 40, new LightDialogPlugIn());

            session.ClickTreeNodeMenu(dialog, new[] { "$APIINFOTREEVIEW", "Light Tree View Parent Node/Light Dialog Plug In Treeview Node Luminaire", "Light Dialog Plug In Add Luminaire Menu" });

            // Three luminaire rows are expected, each linked to light 40 and none to any other
            // light.
            Assert.Equal(new[] { "40", "40", "40" }, Rows("SELECT FID_LIGHT FROM EL_LUMINAIRE"));
        }

        [Fact]
        public void DuctTreeAddsARentingContactToTheDuct()
        {
            // Duct 50 starts with no renting contacts.
            Sql(@"CREATE TABLE EL_DUCT (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, USER_FLAG_MODEL TEXT);
                  CREATE TABLE EL_DUCT_MODEL (FID INTEGER PRIMARY KEY, USER_FLAG_MODEL TEXT);
                  CREATE TABLE EL_DUCT_RENTING_CONTACT (FID INTEGER PRIMARY KEY, FID_DUCT INTEGER, NAME_NUMBER TEXT, RENTAL_RATE REAL, DATE_CREATION TEXT);
                  INSERT INTO EL_DUCT VALUES (50, 'R1', 'R-1');");
            Forms(@"<Form FeatureClass=""EL_DUCT""><Label Name=""$APICONTROLRENTCONTLABEL"" /><TreeView Name=""$APICONTROLRENTCONTTREEVIEW"" /></Form>");
            var dialog = ShowForm("EL_DUCT", 50, new DuctDialogPlugIn());

            session.ClickTreeNodeMenu(dialog, new[] { "$APICONTROLRENTCONTTREEVIEW", "Duct Dialog Plug In Renting Contacts Treeview Root Text/Duct Dialog Plug In Renting Contacts Node Text", "Duct Dialog Plug In Add Duct Contact Menu" });

            // Exactly one renting contact is expected, and it points at duct 50.
            Assert.Equal(new[] { "50" }, Rows("SELECT FID_DUCT FROM EL_DUCT_RENTING_CONTACT"));
        }

        [Fact]
        public void ConnectorMenuCreatesAServicePointAtTheConnector()
        {
            // Connector 60 has its structure point 70 at (2600020, 1200030). Service point 61
            // already exists at another place, so the query excludes it.
            Sql(@"CREATE TABLE EL_CONNECTOR (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, USER_FLAG_MODEL TEXT);
                  CREATE TABLE EL_CONNECTOR_MODEL (FID INTEGER PRIMARY KEY, USER_FLAG_MODEL TEXT);
                  CREATE TABLE EL_SERVICE_POINT (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT, FID_STRUCTURE INTEGER);
                  CREATE TABLE EL_STR_POINT (FID INTEGER PRIMARY KEY, GEOM POINT, FID_ATTR INTEGER, F_CLASS_ID_ATTR INTEGER);
                  INSERT INTO TB_DICTIONARY VALUES (1004, 'EL_CONNECTOR', 0, 1), (1005, 'EL_SERVICE_POINT', 0, 1);
                  INSERT INTO EL_CONNECTOR VALUES (60, 'A1', 'A-1');
                  INSERT INTO EL_SERVICE_POINT VALUES (61, 'HA0', NULL);
                  INSERT INTO EL_STR_POINT VALUES (70, 'POINT (2600020 1200030)', 60, 1004), (71, 'POINT (2600090 1200090)', 61, 1005);");

            // The clicks open the Devices menu and then choose the service-point item in the same
            // form.
            ShowForm("EL_CONNECTOR", 60, new ConnectorDialogPlugIn(), "Connector Dialog Plug In Menu Devices/Connector Dialog Plug In Create Service Point");

            // Exactly one new service point is expected. Its FID_STRUCTURE must be 60, and its
            // structure point of class 1005 must sit at the connector's coordinates.
            Assert.Equal(new[] { "60:POINT (2600020 1200030)" }, Rows("SELECT s.FID_STRUCTURE || ':' || p.GEOM FROM EL_SERVICE_POINT s JOIN EL_STR_POINT p ON p.FID_ATTR = s.FID AND p.F_CLASS_ID_ATTR = 1005 WHERE s.FID <> 61"));
        }

        [Fact]
        public void CrossSectionOriginAdminMenuMovesAllItsLabelsToIt()
        {
            Sql(@"CREATE TABLE EL_CS_ORIGIN (FID INTEGER PRIMARY KEY, GEOM POINT, ORIENTATION REAL);
                  CREATE TABLE EL_CS_ORIGIN_TBL (FID INTEGER PRIMARY KEY, GEOM POINT, ORIENTATION REAL, FID_PARENT INTEGER REFERENCES EL_CS_ORIGIN (FID), LABEL_TEXT TEXT);
                  INSERT INTO EL_CS_ORIGIN VALUES (20, 'POINT (2600020 1200020)', 1.5);
                  INSERT INTO EL_CS_ORIGIN_TBL VALUES (21, NULL, NULL, 20, 'new'), (22, 'POINT (2600090 1200090)', 0, 20, 'moved');");

            // Same fixture as the feature-rule test above, but this goes through the admin menu of
            // the origin's form.
            ShowCsOriginFormAsSystemUser("Cs Origin Dialog Plug In Menu Admin Align Start Pos Label Text");

            // Unlike the rule, the admin command also moves label 22, which was placed elsewhere.
            // Both rows end at the origin's point with orientation 1.5.
            Assert.Equal(new[] { "21:POINT (2600020 1200020):1.5", "22:POINT (2600020 1200020):1.5" }, Rows("SELECT FID || ':' || GEOM || ':' || ORIENTATION FROM EL_CS_ORIGIN_TBL ORDER BY FID"));
        }

        [Fact]
        public void CrossSectionOriginAdminMenuUpdatesTheCrossSectionsDuctsToThoseOfItsSegment()
        {
            // Segment 1 has duct 62 (position 1), which the cross section lacks; its cross-section
            // duct 69 is of a duct of segment 2.
            Sql(@"CREATE TABLE EL_SEGMENT (FID INTEGER PRIMARY KEY, GEOM LINE, ID_CS_TEMPLATE INTEGER);
                  CREATE TABLE EL_CS_ORIGIN (FID INTEGER PRIMARY KEY, GEOM POINT, ORIENTATION REAL, FID_SEGMENT INTEGER);
                  CREATE TABLE EL_SEGMENT_DUCT (FID INTEGER PRIMARY KEY, FID_DUCT INTEGER, FID_SEGMENT INTEGER, POSITION_NUMBER INTEGER);
                  CREATE TABLE EL_CS_DUCT (FID INTEGER PRIMARY KEY, FID_CS_ORIGIN INTEGER, FID_SEGMENT_DUCT INTEGER, FID_SNAPPOINT INTEGER);
                  CREATE TABLE EL_SNAPPOINT (FID INTEGER PRIMARY KEY, FID_CS_ORIGIN INTEGER, FID_CS_DUCT INTEGER, POSITION_NUMBER INTEGER);
                  INSERT INTO EL_SEGMENT VALUES (1, 'LINESTRING (2600000 1200000, 2600100 1200000)', NULL), (2, 'LINESTRING (2600000 1200050, 2600100 1200050)', NULL);
                  INSERT INTO EL_CS_ORIGIN VALUES (20, 'POINT (2600020 1200020)', 0, 1);
                  INSERT INTO EL_SEGMENT_DUCT VALUES (62, 63, 1, 1), (72, 73, 2, 1);
                  INSERT INTO EL_SNAPPOINT VALUES (60, 20, NULL, 1);
                  INSERT INTO EL_CS_DUCT VALUES (69, 20, 72, 60);");

            // Runs the admin update of the cross section through the form, signed in as the system
            // user.
            ShowCsOriginFormAsSystemUser("Cs Origin Dialog Plug In Menu Admin Update Cross Section Text");

            // Only one cross-section duct row may remain. It must be on origin 20, point at
            // segment duct 62 of segment 1, and keep snap point 60, instead of pointing at 72.
            Assert.Equal(new[] { "20:62:60" }, Rows("SELECT FID_CS_ORIGIN || ':' || FID_SEGMENT_DUCT || ':' || FID_SNAPPOINT FROM EL_CS_DUCT"));
        }

        [Fact]
        public void SegmentLabelRuleListsTheSegmentsDuctWithItsConductorsAndItsConductors()
        {
            // Conductor 4 gets the same name as conductor 3, "C1". Duct 63 at position 1 carries
            // both, and conductor 5 "T9" lies loose in the segment at position 2.
            Sql(@"INSERT INTO EL_CONDUCTOR (FID, NAME_NUMBER) VALUES (4, 'C1'), (5, 'T9');
                  CREATE TABLE EL_SEGMENT (FID INTEGER PRIMARY KEY, GEOM LINE);
                  CREATE TABLE EL_SEGMENT_TBL (FID INTEGER PRIMARY KEY, GEOM POINT, FID_PARENT INTEGER REFERENCES EL_SEGMENT (FID), LABEL_DEF_ID INTEGER, LABEL_TEXT TEXT);
                  CREATE TABLE EL_DUCT (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT);
                  CREATE TABLE EL_SEGMENT_DUCT (FID INTEGER PRIMARY KEY, FID_DUCT INTEGER, FID_SEGMENT INTEGER, POSITION_NUMBER INTEGER);
                  CREATE TABLE EL_SEGMENT_CONDUCTOR (FID INTEGER PRIMARY KEY, FID_CONDUCTOR INTEGER, FID_SEGMENT INTEGER, POSITION_NUMBER INTEGER);
                  CREATE TABLE EL_DUCT_CONDUCTOR (FID INTEGER PRIMARY KEY, FID_DUCT INTEGER, FID_CONDUCTOR INTEGER);
                  CREATE TABLE EL_DUCT_DUCT (FID INTEGER PRIMARY KEY, FID_DUCT INTEGER, FID_OUTER_DUCT INTEGER);
                  INSERT INTO EL_SEGMENT VALUES (1, 'LINESTRING (2600000 1200000, 2600100 1200000)');
                  INSERT INTO EL_SEGMENT_TBL VALUES (81, NULL, 1, 71501, NULL);
                  INSERT INTO EL_DUCT VALUES (63, 'Rohr 1');
                  INSERT INTO EL_SEGMENT_DUCT VALUES (62, 63, 1, 1);
                  INSERT INTO EL_DUCT_CONDUCTOR VALUES (64, 63, 3), (65, 63, 4);
                  INSERT INTO EL_SEGMENT_CONDUCTOR VALUES (68, 5, 1, 2);");
            Connection.LoadMetaTables(true);
            var labelClass = Connection.FeatureClasses["EL_SEGMENT_TBL"];
            // The label definition id 71501 matches LABEL_DEF_ID of label 81. Its select gives the
            // name queries for ducts and conductors, with :fid as their parameter, plus the
            // USECOLOR, STYLE and WITHPOSITION columns.
            labelClass.LabelDefinitions.Add(new Autodesk.Map.IM.Data.LabelDef(labelClass, 71501, "Segment", true, false)
            {
                SelectStatement = "SELECT 'SELECT NAME_NUMBER FROM EL_DUCT WHERE FID = :fid' AS SQLLABELTEXTDUCT, 'SELECT NAME_NUMBER FROM EL_CONDUCTOR WHERE FID = :fid' AS SQLLABELTEXTCONDUCTOR, 0 AS USECOLOR, 1 AS STYLE, 1 AS WITHPOSITION FROM EL_SEGMENT WHERE FID = $id"
            });
            var label = labelClass.GetFeature(81);

            new CrossSectionLabelRuleNORLAVAN { Connection = Connection }.SetSegmentLabelText_NORLAVAN(new[] { new FeatureCancelEventArgs(label) });

            // Expected lines, joined with Environment.NewLine: the duct with its position; its two
            // same-named conductors folded into "2x C1"; then the loose conductor with its
            // position 2.
            Assert.Equal(string.Join(Environment.NewLine, "1: Rohr 1", " - 2x C1", "2: T9"), label.Attributes["LABEL_TEXT"].ValueString);
        }

        [Fact]
        public void CrossSectionLabelRuleListsTheDuctWithItsConductorsAndTheFreeConductors()
        {
            // Snap point 60 (position 1) holds cross-section duct 61, which leads to segment duct
            // 62 and duct 63. Snap point 66 (position 2) holds cross-section conductor 67, which
            // leads to segment conductor 68 and conductor 5 "T9".
            Sql(@"ALTER TABLE EL_CONDUCTOR ADD COLUMN DISPLAY_COLOR TEXT;
                  INSERT INTO EL_CONDUCTOR (FID, NAME_NUMBER) VALUES (4, 'C1'), (5, 'T9');
                  CREATE TABLE EL_CS_ORIGIN (FID INTEGER PRIMARY KEY, GEOM POINT);
                  CREATE TABLE EL_CS_ORIGIN_TBL (FID INTEGER PRIMARY KEY, GEOM POINT, FID_PARENT INTEGER REFERENCES EL_CS_ORIGIN (FID), LABEL_DEF_ID INTEGER, LABEL_TEXT TEXT);
                  CREATE TABLE EL_DUCT (FID INTEGER PRIMARY KEY, NAME_NUMBER TEXT);
                  CREATE TABLE EL_SEGMENT_DUCT (FID INTEGER PRIMARY KEY, FID_DUCT INTEGER, FID_SEGMENT INTEGER, POSITION_NUMBER INTEGER);
                  CREATE TABLE EL_SEGMENT_CONDUCTOR (FID INTEGER PRIMARY KEY, FID_CONDUCTOR INTEGER, FID_SEGMENT INTEGER, POSITION_NUMBER INTEGER);
                  CREATE TABLE EL_CS_DUCT (FID INTEGER PRIMARY KEY, FID_CS_ORIGIN INTEGER, FID_SEGMENT_DUCT INTEGER, FID_SNAPPOINT INTEGER);
                  CREATE TABLE EL_CS_CONDUCTOR (FID INTEGER PRIMARY KEY, FID_SNAPPOINT INTEGER, FID_SEGMENT_CONDUCTOR INTEGER);
                  CREATE TABLE EL_SNAPPOINT (FID INTEGER PRIMARY KEY, FID_CS_ORIGIN INTEGER, FID_CS_DUCT INTEGER, POSITION_NUMBER INTEGER, POSITION_NUMBER_TEXT TEXT);
                  CREATE TABLE EL_DUCT_CONDUCTOR (FID INTEGER PRIMARY KEY, FID_DUCT INTEGER, FID_CONDUCTOR INTEGER);
                  CREATE TABLE EL_DUCT_DUCT (FID INTEGER PRIMARY KEY, FID_DUCT INTEGER, FID_OUTER_DUCT INTEGER);
                  INSERT INTO EL_CS_ORIGIN VALUES (20, 'POINT (2600020 1200020)');
                  INSERT INTO EL_CS_ORIGIN_TBL VALUES (21, NULL, 20, 7250, NULL);
                  INSERT INTO EL_DUCT VALUES (63, 'Rohr 1');
                  INSERT INTO EL_SEGMENT_DUCT VALUES (62, 63, 1, 1);
                  INSERT INTO EL_SNAPPOINT VALUES (60, 20, 61, 1, '1'), (66, 20, NULL, 2, NULL);
                  INSERT INTO EL_CS_DUCT VALUES (61, 20, 62, 60);
                  INSERT INTO EL_DUCT_CONDUCTOR VALUES (64, 63, 3), (65, 63, 4);
                  INSERT INTO EL_SEGMENT_CONDUCTOR VALUES (68, 5, 1, 2);
                  INSERT INTO EL_CS_CONDUCTOR VALUES (67, 66, 68);");
            Connection.LoadMetaTables(true);
            var labelClass = Connection.FeatureClasses["EL_CS_ORIGIN_TBL"];
            // The definition id 7250 matches label 21's LABEL_DEF_ID. This select has no
            // WITHPOSITION column, unlike the segment test's.
            labelClass.LabelDefinitions.Add(new Autodesk.Map.IM.Data.LabelDef(labelClass, 7250, "Cross-section", true, false)
            {
                SelectStatement = "SELECT 'SELECT NAME_NUMBER FROM EL_DUCT WHERE FID = :fid' AS SQLLABELTEXTDUCT, 'SELECT NAME_NUMBER FROM EL_CONDUCTOR WHERE FID = :fid' AS SQLLABELTEXTCONDUCTOR, 0 AS USECOLOR, 1 AS STYLE FROM EL_CS_ORIGIN WHERE FID = $id"
            });
            var label = labelClass.GetFeature(21);

            new CrossSectionLabelRuleNORLAVAN { Connection = Connection }.SetCrossSectionLabelText_NORLAVAN(new[] { new FeatureCancelEventArgs(label) });

            // Same duct lines as in the segment test, but the loose conductor is expected as "-2:
            // T9", with a leading dash.
            Assert.Equal(string.Join(Environment.NewLine, "1: Rohr 1", " - 2x C1", "-2: T9"), label.Attributes["LABEL_TEXT"].ValueString);
        }

        [Fact]
        public void OidRuleGivesANewFeatureAnOidOfTheDocumentsType()
        {
            // Adds the target column and reloads the meta tables, so the feature read below
            // carries the attribute.
            Sql("ALTER TABLE EL_SWITCH ADD COLUMN ILI2_OID_MODEL TEXT");
            Connection.LoadMetaTables(true);
            // The OID type and prefix are written as document settings under the checker's own
            // theme and keys. These are the values the rule reads.
            session.Document.Settings.Write(BELDERIX.IM.API.Interlis2OID.Ili2OidChecker.SettingsThema, BELDERIX.IM.API.Interlis2OID.Ili2OidChecker.SettingsKeyOidType, Autodesk.Map.IM.Settings.Dependency.ALL, "STANDARDOID");
            session.Document.Settings.Write(BELDERIX.IM.API.Interlis2OID.Ili2OidChecker.SettingsThema, BELDERIX.IM.API.Interlis2OID.Ili2OidChecker.SettingsKeyOidPrefix, Autodesk.Map.IM.Settings.Dependency.ALL, "CH1234AB");
            var device = Connection.FeatureClasses["EL_SWITCH"].GetFeature(1);

            new Interlis2OIDModelFeatureRule { Connection = Connection }.GB_Insert_OID_MODEL_BI(new[] { new FeatureCancelEventArgs(device) });

            // The eight-character prefix must be followed by exactly eight digits or capital
            // letters, 16 characters in all.
            Assert.Matches("^CH1234AB[0-9A-Z]{8}$", device.Attributes["ILI2_OID_MODEL"].ValueString);
        }

        [Fact]
        public void UserModificationRuleWritesTheUserIntoTheFeature()
        {
            Sql("ALTER TABLE EL_SWITCH ADD COLUMN USER_MODIFICATION TEXT");
            Connection.LoadMetaTables(true);
            var device = Connection.FeatureClasses["EL_SWITCH"].GetFeature(1);

            // The second argument names the column to fill. The test expects the process's
            // Environment.UserName in it.
            new UserModificationFeatureRule { Connection = Connection }.GB_Insert_UserModification_BIBU(new[] { new FeatureCancelEventArgs(device) }, "USER_MODIFICATION");

            Assert.Equal(Environment.UserName, device.Attributes["USER_MODIFICATION"].ValueString);
        }

        [Fact]
        public void OptionPageOpensAndCloses()
        {
            // The page is shown with no actions and then disposed by the using block. The asserts
            // look for its control dump and the close message in output.
            using (var page = new BELDERIX.IM.CH.Electric.Settings.GBELSettingsOptionPage { Document = session.Document })
            {
                session.UseOptionPage(page, new string[0]);
            }

            Assert.Contains("  coBo_SetPointsCalc = ", output.ToString());
            Assert.Contains("Options closed", output.ToString());
        }

        /// <summary>
        /// Finds the form of the feature class and shows it with the one plug-in for the given fid,
        /// performing the clicks in order. It returns the dialog so tests can read its controls
        /// afterwards.
        /// </summary>
        private Dialog ShowForm(string featureClass, long fid, DialogPlugIn plugIn, params string[] clicks)
        {
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses[featureClass]);
            session.ShowForm(dialog, new[] { plugIn }, new[] { fid }, clicks);
            return dialog;
        }

        /// <summary>Opens the form of cross-section origin 20 signed in as the system user and clicks the admin menu's item.</summary>
        private void ShowCsOriginFormAsSystemUser(string adminMenuItem)
        {
            // A temporary SQLite system database on which TBSYS is selected with an empty
            // password. It replaces the application's connection only for the time the form is
            // open.
            var systemFile = Path.GetTempFileName();
            var system = new Autodesk.Map.IM.Data.Sys.SysConnection(new Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.SQLite { FileName = systemFile });
            system.Open();
            system.SetSelectedUser("TBSYS", string.Empty);
            var signedIn = session.Application.Connection;
            session.Application.Connection = system;
            try
            {
                ShowForm("EL_CS_ORIGIN", 20, new CsOriginDialogPlugIn(), "Cs Origin Dialog Plug In Admin Menu Text/" + adminMenuItem);
            }
            finally
            {
                // Puts the signed-in connection back before closing the system connection and
                // deleting its file. This runs in finally, so a failing click still restores it.
                session.Application.Connection = signedIn;
                system.Close();
                File.Delete(systemFile);
            }
        }

        private void Forms(string forms)
        {
            // TB_FORMS is created here with no IF NOT EXISTS, so Forms can be called only once per
            // test. Each test passes all its forms in one call.
            Sql("CREATE TABLE TB_FORMS (NAME TEXT PRIMARY KEY, DEFINITION TEXT)");
            using (var command = new SqliteCommand("INSERT INTO TB_FORMS VALUES ('Electric.xml', @definition)", Connection.Database))
            {
                // The XML goes in as a parameter, so its quotes need no escaping. It is wrapped in
                // one root element as the single Electric.xml definition.
                command.Parameters.AddWithValue("@definition", "<Forms>" + forms + "</Forms>");
                command.ExecuteNonQuery();
            }
            // Reloads the meta tables so the document reads the new form definitions before
            // ShowForm looks them up.
            Connection.LoadMetaTables(true);
        }

        private List<string> Columns(string table) => Rows($"SELECT name FROM pragma_table_info('{table}')");

        /// <summary>
        /// Returns the first column of every row as text, in the order SQLite gives them. NULL
        /// becomes "" and a REAL of 40 becomes "40", which is why tests compare against plain
        /// strings.
        /// </summary>
        private List<string> Rows(string sql)
        {
            var rows = new List<string>();
            using (var command = new SqliteCommand(sql, Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    rows.Add(Convert.ToString(reader.GetValue(0)));
                }
            }
            return rows;
        }

        /// <summary>
        /// Runs SQL that returns no rows. The constructor and tests pass several
        /// semicolon-separated statements in one call.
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
