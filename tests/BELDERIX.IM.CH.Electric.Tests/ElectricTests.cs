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
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public ElectricTests()
        {
            session = new HostSession(output);
            // The part's document plug-in is not started by the host here: its licence check, refused,
            // would quit the application; the tests make the plug-ins they need past the check.
            session.Start(null);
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
            Connection.LoadMetaTables(true);
        }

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

            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));

            Assert.True(Connection.ExistsTable("EL_DUCT_RENTING_CONTACT"));
            Assert.Contains(Connection.RuleBases, r => r.RuleDef.Name == "GB_EL_SetSupplyArea_G_BI" && r.FeatureClass.Name == "EL_POINT");
            Assert.Contains(Connection.RuleBases, r => r.RuleDef.Name == "GB_EL_SetSupplyArea_A_BI" && r.FeatureClass.Name == "EL_SWITCH");
            Assert.DoesNotContain(Connection.RuleBases, r => r.FeatureClass.Name == "EL_SUPPLY_AREA");
            Assert.Equal("25.0.1", Connection.TbSettings.GetSetting("DATAMODEL", "84.10.7", "ALL", null).Value);
        }

        [Fact]
        public void VoltageDomainStepsAddTheColourAndFlagColumns()
        {
            var updateHelper = new DocumentStructure(Connection);
            HandleVoltageDomain.AddColorColumns(updateHelper);
            HandleVoltageDomain.AddIsNominalAndOperationColumns(updateHelper);

            Assert.Equal(new[] { "#000000" }, Rows("SELECT DISPLAY_COLOR FROM EL_VOLTAGE_TBD WHERE ID = 1"));
            Assert.Contains("IS_NOMINAL", Columns("EL_VOLTAGE_TBD"));
            Assert.Contains("IS_OPERATION", Columns("EL_VOLTAGE_TBD"));
        }

        [Fact]
        public void SupplyAreaRulesGiveANewDeviceTheAreaItsPointLiesIn()
        {
            var rule = new SupplyAreaFeatureRule { Connection = Connection };
            var point = Connection.FeatureClasses["EL_POINT"].GetFeature(11);
            var device = Connection.FeatureClasses["EL_SWITCH"].GetFeature(1);

            rule.GB_EL_SetSupplyArea_G_BI(new[] { new FeatureCancelEventArgs(point) });
            rule.GB_EL_SetSupplyArea_A_BI(new[] { new FeatureCancelEventArgs(device) });

            Assert.Equal(7, device.Attributes["FID_SUPPLY_AREA"].ValueLong);
        }

        [Fact]
        public void SupplyAreaRuleLeavesADeviceOutsideEveryAreaWithout()
        {
            Sql("UPDATE EL_POINT SET GEOM = 'POINT (2600500 1200500)' WHERE FID = 11");
            var rule = new SupplyAreaFeatureRule { Connection = Connection };
            var device = Connection.FeatureClasses["EL_SWITCH"].GetFeature(1);

            rule.GB_EL_SetSupplyArea_G_BI(new[] { new FeatureCancelEventArgs(Connection.FeatureClasses["EL_POINT"].GetFeature(11)) });
            rule.GB_EL_SetSupplyArea_A_BI(new[] { new FeatureCancelEventArgs(device) });

            Assert.True(device.Attributes["FID_SUPPLY_AREA"].IsDBNull);
        }

        [Fact]
        public void BreakerFormWarnsOfValuesThatDifferFromItsModel()
        {
            ShowForm("EL_BREAKER", 2, new BreakerDialogPlugIn());

            Assert.Contains("Warning RATED_CURRENT", output.ToString());
        }

        [Fact]
        public void AdaptricityExportWritesTheConductorAndTheDevicesAtItsEnds()
        {
            var folder = Path.Combine(Path.GetTempPath(), "adaptricity-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            try
            {
                var data = new AdaptricityExporterData(Connection, LogManager.GetLogger(GetType()));
                data.SetGridInfos("Test grid");
                data.SetOutputDirectory(folder);
                Assert.True(data.CreateFileForExport());
                data.ConductorsFeatures = new List<Feature> { Connection.FeatureClasses["EL_CONDUCTOR"].GetFeature(3) };

                new AdaptricityExporter(data).Run(new ProgressDataCommandLine(false));

                var grid = XDocument.Load(Directory.GetFiles(folder, "*_AdaptricityExport.xml").Single()).Root;
                var line = grid.Element("LINE").Element("Line");
                Assert.Equal("0.04", line.Attribute("LengthInKilometer").Value);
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
            _ = session.CommandRegistry;
            Assert.False(session.CommandRegistry.Contains("EL_EXPORTADAPTRICITY"));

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
        public void UserFlagRuleGivesANewFeatureAGuidAndKeepsAGivenOne()
        {
            var rule = new UserFlagFeatureRule { Connection = Connection };
            var switches = Connection.FeatureClasses["EL_SWITCH"];
            var fresh = switches.GetFeature(1);
            var flagged = switches.CreateFeature();
            flagged.Attributes["USER_FLAG"].Value = "KEEP";

            rule.GB_Insert_UserFlag_BI(new[] { new FeatureCancelEventArgs(fresh), new FeatureCancelEventArgs(flagged) });

            Assert.True(Guid.TryParse(fresh.Attributes["USER_FLAG"].ValueString, out _));
            Assert.Equal("KEEP", flagged.Attributes["USER_FLAG"].ValueString);
        }

        [Fact]
        public void CrossSectionOriginRuleMovesItsLabelsToItButLeavesOnesPlacedElsewhere()
        {
            Sql(@"CREATE TABLE EL_CS_ORIGIN (FID INTEGER PRIMARY KEY, GEOM POINT, ORIENTATION REAL);
                  CREATE TABLE EL_CS_ORIGIN_TBL (FID INTEGER PRIMARY KEY, GEOM POINT, ORIENTATION REAL, FID_PARENT INTEGER REFERENCES EL_CS_ORIGIN (FID), LABEL_TEXT TEXT);
                  INSERT INTO EL_CS_ORIGIN VALUES (20, 'POINT (2600020 1200020)', 1.5);
                  INSERT INTO EL_CS_ORIGIN_TBL VALUES (21, NULL, NULL, 20, 'new'), (22, 'POINT (2600090 1200090)', 0, 20, 'moved');");
            Connection.LoadMetaTables(true);
            var rule = new CsOriginFeatureRulePlugIn { Connection = Connection };

            rule.GB_Align_CSOrigin_LabelGeometry_AU(new[] { new FeatureEventArgs(Connection.FeatureClasses["EL_CS_ORIGIN"].GetFeature(20)) });

            Assert.Equal(new[] { "21:POINT (2600020 1200020):1.5", "22:POINT (2600090 1200090):0.0" }, Rows("SELECT FID || ':' || GEOM || ':' || ORIENTATION FROM EL_CS_ORIGIN_TBL ORDER BY FID"));
        }

        private void ShowForm(string featureClass, long fid, DialogPlugIn plugIn, params string[] clicks) =>
            session.ShowForm(session.Document.Dialogs.Item(Connection.FeatureClasses[featureClass]), new[] { plugIn }, new[] { fid }, clicks);

        private List<string> Columns(string table) => Rows($"SELECT name FROM pragma_table_info('{table}')");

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

        private void Sql(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
