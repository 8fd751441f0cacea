/*
 * The tests run on a host session's SQLite document. The constructor creates two tables with raw
 * SQL: cross section origins and legends that point to them. It reloads the metadata, adds
 * IS_EXTERNAL through the document structure and marks origin 1 as external. Each test then calls
 * a plug-in directly or through a host command: the data model update, the document plug-in with
 * its explorer commands, the feature rule or the settings page. Results are checked with plain SQL
 * through Rows, or through the document settings under Theme. Dispose stops the session and then
 * disposes the connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.FeatureRules;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.AdminOptionPages;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.Controllers;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.DataModel;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.Tests
{
    /// <summary>
    /// The external cross section jobs started from the host on a document with cross sections
    /// (EL_CS_ORIGIN 1 external, 2 not) and their legends (EL_CS_LEGEND 10 of 1, 20 of 2). The licence
    /// server refuses, so the tests begin past each check.
    /// </summary>
    public class ExternalCrossSectionTests : IDisposable
    {
        /// <summary>
        /// The settings theme under which the tests read the values the part stores.
        /// </summary>
        private const string Theme = "BELDERIX.IM.CH.Electric.ExternalCrossSection";
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public ExternalCrossSectionTests()
        {
            session = new HostSession(output);
            // The part's document plug-in is not started by the host here: its licence check, refused,
            // would quit the application; the tests make the plug-ins they need past the check.
            session.Start(null);
            // One command carries several statements: two tables, two origins on segment 5, and a
            // legend for each origin.
            Sql(@"CREATE TABLE EL_CS_ORIGIN (FID INTEGER PRIMARY KEY, GEOM POINT, FID_SEGMENT INTEGER);
                  CREATE TABLE EL_CS_LEGEND (FID INTEGER PRIMARY KEY, GEOM LINE, FID_CS_ORIGIN INTEGER);
                  INSERT INTO EL_CS_ORIGIN VALUES (1, 'POINT (10 10)', 5), (2, 'POINT (20 10)', 5);
                  INSERT INTO EL_CS_LEGEND VALUES (10, 'LINESTRING (10 10, 10 0)', 1), (20, 'LINESTRING (20 10, 20 0)', 2);");
            // The tables were made with plain SQL, so the connection's metadata is reloaded before
            // AddColumn and the FeatureClasses lookups refer to them.
            Connection.LoadMetaTables(true);
            new DocumentStructure(Connection).AddColumn("EL_CS_ORIGIN", "IS_EXTERNAL", DataType.Long, 1, 0, true, 0);
            // Only origin 1 is set to 1. Origin 2 keeps the value it got when the column was
            // added.
            Sql("UPDATE EL_CS_ORIGIN SET IS_EXTERNAL = 1 WHERE FID = 1");
        }

        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
        }

        /// <summary>
        /// Read through session.Document on each use, so every helper works on the document's
        /// current connection.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void DataModelUpdateMakesTheDisplayDefinitionsTheOriginMarksAndTheSettings()
        {
            // Runs the data model update directly, past the licence check that the host would
            // make.
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));

            Assert.Equal(6, Rows("SELECT NAME FROM EL_ECS_DISPLAY").Count);
            Assert.Contains("EXT_CS_USER", Rows("SELECT name FROM pragma_table_info('EL_CS_ORIGIN')"));
            Assert.Equal("30000", session.Document.Settings.ReadString(Theme, "ECSLabelDefs", Dependency.UserOnly));
            Assert.Equal("EL_V_DSPGB_EX_CS_DECO_L", session.Document.Settings.ReadString(Theme, "ECSInternalLabelLayer", Dependency.UserOnly));
        }

        [Fact]
        public void SeededDisplayDefinitionIsReadWithItsNumbersAndTheDefaultDirection()
        {
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
            // Rows returns strings, so the highest ID is taken with ORDER BY and Last and then
            // parsed back to a long.
            var displayId = long.Parse(Rows("SELECT ID FROM EL_ECS_DISPLAY ORDER BY ID").Last());
            var displayDef = new ECSDisplayDef();

            displayDef.Populate(displayId, session.Document);

            Assert.Equal(displayId, displayDef.ID);
            // The seeded definition holds offset group 40, maximum 5 and scale factor 1.5. The
            // direction comes out as DOWN, its default.
            Assert.Equal(40d, displayDef.OffsetGroup);
            Assert.Equal(5, displayDef.Max);
            Assert.Equal(1.5d, displayDef.ScaleFactor);
            Assert.Equal(ECSDisplayDef.ECSDirection.DOWN, displayDef.Direction);
        }

        [Fact]
        public void ExplorerCommandDrawsTheSegmentsCrossSectionsAtThePickedPointAndReplacesTheUsersOldOnes()
        {
            // Builds what the explorer command needs: dictionary entries for the three classes,
            // segment 5 using template 9, and template 9 with an origin at 0 0 and a duct at 1 0.
            Sql($@"CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, READ_ONLY INTEGER, TOPIC_ID INTEGER, TOLERANCE REAL);
                  CREATE TABLE EL_SEGMENT (FID INTEGER PRIMARY KEY, GEOM LINE, ID_CS_TEMPLATE INTEGER);
                  CREATE TABLE EL_CS_DUCT (FID INTEGER PRIMARY KEY, GEOM POINT);
                  CREATE TABLE TB_TEMPLATE_FEATURE (ID INTEGER PRIMARY KEY, TEMPLATE_ID INTEGER, F_CLASS_NAME TEXT, GEOM TEXT);
                  INSERT INTO TB_DICTIONARY VALUES (2001, 'EL_CS_ORIGIN', 0, 1, 0.001), (2002, 'EL_CS_DUCT', 0, 1, 0.001), (2003, 'EL_SEGMENT', 0, 1, 0.001);
                  INSERT INTO EL_SEGMENT VALUES (5, 'LINESTRING (0 0, 100 0)', 9);
                  INSERT INTO TB_TEMPLATE_FEATURE VALUES (1, 9, 'EL_CS_ORIGIN', 'POINT (0 0)'), (2, 9, 'EL_CS_DUCT', 'POINT (1 0)');");
            // Reloaded again, so the tables added in this test are known before the update runs.
            Connection.LoadMetaTables(true);
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
            // Marks origin 1 as the current user's external cross section number 1, which the
            // command then replaces.
            Sql($"UPDATE EL_CS_ORIGIN SET EXT_CS_USER = '{Environment.UserName}', EXT_CS_NUMBER = 1 WHERE FID = 1");
            // The map is there: a drawing is open (closed again at the end, as the other tests found it).
            var drawing = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Add("Drawing1.dwg");
            try
            {
                var plugIn = new ECSDocumentPlugIn { Document = session.Document };
                // OnLoad is called by hand on a plug-in bound to the session's document, before
                // the EXPLORER command runs.
                plugIn.OnLoad(session.Document, EventArgs.Empty);

                // The arguments are the Segment explorer, its ExternalCrossSection command,
                // segment FID 5, the choice typed into displayComboBox, the OK button and the
                // picked point 200,300.
                Assert.True(session.Execute("EXPLORER Segment ExternalCrossSection 5 \"displayComboBox=Rohrblock 18.0 x 15.0\" okButton 200,300"));

                // The user's old external cross section 1 is gone with its legend; the new one stands
                // at the picked point, numbered, and its template's duct is not kept.
                Assert.Equal(new[] { "2" }, Rows("SELECT FID FROM EL_CS_ORIGIN WHERE FID <= 2"));
                // Legend 10 went with origin 1. Legend 20 of origin 2 is left alone.
                Assert.Equal(new[] { "2" }, Rows("SELECT FID_CS_ORIGIN FROM EL_CS_LEGEND"));
                // The columns are joined with '|' so the new origin's row can be checked as one
                // string: point 200 300, external, number 1, the user, segment 5.
                Assert.Equal(new[] { $"POINT (200 300)|1|1|{Environment.UserName}|5" }, Rows("SELECT GEOM || '|' || IS_EXTERNAL || '|' || EXT_CS_NUMBER || '|' || EXT_CS_USER || '|' || FID_SEGMENT FROM EL_CS_ORIGIN WHERE FID > 2"));
                Assert.Empty(Rows("SELECT FID FROM EL_CS_DUCT"));
            }
            finally
            {
                // Runs even when an assertion fails, and discards the drawing without saving it.
                Autodesk.AutoCAD.ApplicationServices.DocumentExtension.CloseAndDiscard(drawing);
            }
        }

        [Fact]
        public void FeatureRuleDeletesTheLegendOfAnExternalCrossSectionOnly()
        {
            var plugIn = new ECSFeatureRulePlugin { Connection = Connection };
            // The rule is chosen by name. Single throws if the plug-in offers no rule of that name
            // or more than one.
            var rule = (AfterInsertUpdateFeatureRuleDelegate)plugIn.GetRules().Single(r => r.Name == "ECS_DeleteCsLegendDecoration_AU").Rule;
            var origins = Connection.FeatureClasses["EL_CS_ORIGIN"];

            // Both origins go to the rule in one call. Only origin 1 has IS_EXTERNAL = 1, so only
            // legend 10 is deleted.
            rule(new[] { new FeatureEventArgs(origins.GetFeature(1)), new FeatureEventArgs(origins.GetFeature(2)) });

            Assert.Equal(new[] { "2" }, Rows("SELECT FID_CS_ORIGIN FROM EL_CS_LEGEND"));
        }

        [Fact]
        public void SettingsPageShowsTheStoredSettingsAndSavesTheChangedOnesWhenClosed()
        {
            // Writes the default settings first, so the text box starts at 30000.
            SettingsController.Instance.InsertDefaultSettings(session.Document);
            using (var page = new ECSSettings { Document = session.Document })
            {
                // CreateControl builds the child controls, so Find, searching nested controls, can
                // reach the text box.
                page.CreateControl();
                var labelDefs = page.Controls.Find("LabelDefsTextBox", true).Single();
                Assert.Equal("30000", labelDefs.Text);

                labelDefs.Text = "30000,30001";
                // The change is stored by the unload handling, before the page is disposed.
                page.RaiseUnload();
            }

            Assert.Equal("30000,30001", session.Document.Settings.ReadString(Theme, "ECSLabelDefs", Dependency.UserOnly));
        }

        [Fact]
        public void SettingsPageOpenedInTheAdministrationSavesTheTypedSettingsWhenClosed()
        {
            SettingsController.Instance.InsertDefaultSettings(session.Document);
            // The settings assembly is loaded here so that the DOCADMIN command can open
            // ECSSettings by name.
            session.LoadAssemblies(new[] { typeof(ECSSettings).Assembly.Location });

            // The command opens the page, types the value into LabelDefsTextBox and closes the
            // page.
            session.Execute("DOCADMIN ECSSettings LabelDefsTextBox=30000,30002");

            Assert.Contains("Administration page Externe Querprofile", output.ToString());
            Assert.Equal("30000,30002", session.Document.Settings.ReadString(Theme, "ECSLabelDefs", Dependency.UserOnly));
        }

        [Fact]
        public void DataModelUpdateOnAGasDocumentRunsItsStepsUnderACodeOfItsOwn()
        {
            // Inserts a DATAMODEL row for 84.10.8 with the value 25.0.1 before the update. The
            // test name reads this as a gas document.
            Connection.TbSettings.Insert(new Autodesk.Map.IM.Data.Doc.TbSetting("DATAMODEL", "84.10.8", "ALL", null, "25.0.1"));
            var update = new StructureUpdatePlugIn();

            update.Update(new DocumentStructure(Connection));

            Assert.Equal(6, Rows("SELECT NAME FROM EL_ECS_DISPLAY").Count);
            // The existing row keeps its value 25.0.1 after the update.
            Assert.Equal("25.0.1", Connection.TbSettings.GetSetting("DATAMODEL", "84.10.8", "ALL", null).Value);
            // The code the update runs under is not one of the data model codes that the module
            // manager reports.
            Assert.DoesNotContain(update.DataModelCode.ToString(), new BELDERIX.API.Core.Products.IMModuleManager().GetAllModules().Select(m => m.DMCode));
        }

        [Fact]
        public void SelectAllSegmentsSelectsEverySegmentInTheExplorer()
        {
            Sql(@"CREATE TABLE EL_SEGMENT (FID INTEGER PRIMARY KEY, GEOM LINE);
                  INSERT INTO EL_SEGMENT VALUES (5, 'LINESTRING (0 0, 100 0)'), (6, 'LINESTRING (100 0, 200 0)'), (7, 'LINESTRING (0 0, 0 100)');");
            Connection.LoadMetaTables(true);
            new ECSDocumentPlugIn { Document = session.Document }.OnLoad(session.Document, EventArgs.Empty);

            // Started from segment 5, the command selects all three segments.
            Assert.True(session.Execute("EXPLORER Segment SelectAllSegments 5"));

            Assert.Contains("Explorer Segment selected: 5,6,7", output.ToString());
            // No feature form for EL_SEGMENT was opened along the way.
            Assert.DoesNotContain("Form EL_SEGMENT", output.ToString());
        }

        /// <summary>
        /// Returns the first column of each row as a string. Convert.ToString turns DBNull into an
        /// empty string.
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
        /// Runs SQL with no result set directly on the SQLite database, past the document's feature
        /// API.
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
