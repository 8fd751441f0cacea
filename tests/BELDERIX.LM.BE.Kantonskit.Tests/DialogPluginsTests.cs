/*
 * Runs the BE Kantonskit dialog plug-ins and one feature rule through a HostSession on a temporary
 * SQLite file built from the embedded Document.sql script. Most tests build the plug-in themselves
 * and pass it to ShowForm, which gets the feature class's dialog and replays the given clicks on
 * one FID. Results are read back with Rows or from the host's output. The constructor loads no
 * plug-in assembly; only the perimeter test loads one, the feature rules assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using BELDERIX.LM.BE.DialogPlugins;
using BELDERIX.LM.BE.Kantonskit.DialogPlugins;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.LM.BE.Kantonskit.Tests
{
    /// <summary>
    /// The BE forms' dialog plug-ins as the host attaches them, on a document file with the property,
    /// building insurance and house entrance classes (the change without job opens the file again).
    /// </summary>
    public class DialogPluginsTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        private readonly string file = Path.Combine(Path.GetTempPath(), $"be-{Guid.NewGuid():N}.sqlite");

        public DialogPluginsTests()
        {
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var stream = new StreamReader(typeof(DialogPluginsTests).Assembly.GetManifestResourceStream("Document.sql")))
            {
                database.Open();
                new SqliteCommand(stream.ReadToEnd(), database).ExecuteNonQuery();
            }
            session = new HostSession(output);
            session.Start(file);
        }

        public void Dispose()
        {
            session.Stop();
            session.Document.Connection.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void DeletingAPerimeterWarns()
        {
            // The rule class's assembly is loaded into the session before the rule is attached to
            // LM_AD_MUTPERIMETER.
            session.LoadAssemblies(new[] { typeof(ObjectRules.LMFeatureRules).Assembly.Location });
            session.Execute("FEATURERULE LM_AD_MUTPERIMETER LMBE_WarningDeletePerimeter_AD");
            session.Execute("DELETE LM_AD_MUTPERIMETER 5");

            // The rule prints its warning, and perimeter 5 is still deleted.
            Assert.Contains("Feature rule: " + Properties.Resources.FRule_WarningDeletePerimeter_Message, output.ToString());
            Assert.Contains("Deleted LM_AD_MUTPERIMETER 5", output.ToString());
        }

        [Fact]
        public void ChangeWritesAValidEgridOnlyWhereNoneIsSet()
        {
            // The clicks open the menu entry, enter a valid E-GRID and confirm with OK; 101 gets
            // no input.
            ShowForm("LM_OW_PROPERTY", 100, new LmOwPropertyEGRID(), "EGRID einfügen/EGRID ändern", "txtBo_EGRIDinput=CH123456789095", "btn_OK");
            ShowForm("LM_OW_PROPERTY", 101, new LmOwPropertyEGRID(), "EGRID einfügen/EGRID ändern");

            // FID < 102 selects 100 and 101; 101 keeps the E-GRID it already had.
            Assert.Equal(new[] { "100:CH123456789095", "101:CH471100004225" }, Rows("SELECT FID || ':' || EGRIS_EGRID FROM LM_OW_PROPERTY WHERE FID < 102 ORDER BY FID"));
            Assert.Contains("EGRID wurde erfolgreich gespeichert.", output.ToString());
        }

        [Fact]
        public void EgridInputChecksATextPastedThroughTheContextMenu()
        {
            using (var window = new DialogPlugInEGRIDInput())
            {
                var box = (TextBox)window.Controls["txtBo_EGRIDinput"];
                // Typed (the key released), then an invalid E-GRID pasted over it with the text box's menu.
                box.Text = "CH123456789095";
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.None) });
                Assert.True(window.Controls["btn_OK"].Enabled);
                box.SelectAll();
                box.Paste("CH123456789096");

                Assert.False(window.Controls["btn_OK"].Enabled);
            }
        }

        [Fact]
        public void DeleteRemovesAnOwnEgridAndRefusesAForeignOne()
        {
            ShowForm("LM_OW_PROPERTY", 101, new LmOwPropertyEGRID(), "EGRID einfügen/EGRID löschen");
            ShowForm("LM_OW_PROPERTY", 102, new LmOwPropertyEGRID(), "EGRID einfügen/EGRID löschen");

            // 101 loses its E-GRID and prefix; 102 keeps its foreign E-GRID, and the message says
            // it could not be deleted.
            Assert.Equal(new[] { "101::", "102:CH123456789095:" }, Rows("SELECT FID || ':' || COALESCE(EGRIS_EGRID, '') || ':' || COALESCE(EGRIS_EGRID_PREFIX, '') FROM LM_OW_PROPERTY WHERE FID > 100 ORDER BY FID"));
            Assert.Contains("Die EGRID konnte nicht gelöscht werden", output.ToString());
        }

        [Fact]
        public void PropertyFormLinksThePerimeterOfTheSelectedJobButNotInLive()
        {
            // With no job selected, 100 gets no perimeter; after JOB 7, 101 gets perimeter 5.
            ShowForm("LM_OW_PROPERTY", 100, new LmOwProperty(), "$APISETACTUALJOB");
            session.Execute("JOB 7");
            ShowForm("LM_OW_PROPERTY", 101, new LmOwProperty(), "$APISETACTUALJOB");

            Assert.Equal(new[] { "100:", "101:5" }, Rows("SELECT FID || ':' || COALESCE(FID_AD_MUTPERIMETER, '') FROM LM_OW_PROPERTY WHERE FID < 102 ORDER BY FID"));
        }

        [Fact]
        public void PropertyFormWarnsOfAMissingOrUsedNumberAndOfAWrongEgrid()
        {
            // FID_IDENTND = FID - 97 gives district 3 to 100 and 5 to 102; new row 103 repeats
            // number 17 in district 3. The TB_FORMS row puts the three checked fields on the form.
            Execute("ALTER TABLE LM_OW_PROPERTY ADD COLUMN PROPERTY_NUMBER TEXT; ALTER TABLE LM_OW_PROPERTY ADD COLUMN FID_IDENTND INTEGER;" +
                "UPDATE LM_OW_PROPERTY SET PROPERTY_NUMBER = '17', FID_IDENTND = FID - 97 WHERE FID <> 101; UPDATE LM_OW_PROPERTY SET EGRIS_EGRID = 'CH4711' WHERE FID = 100;" +
                "UPDATE LM_OW_PROPERTY SET EGRIS_EGRID = 'CH471100004226' WHERE FID = 101; INSERT INTO LM_OW_PROPERTY (FID, PROPERTY_NUMBER, FID_IDENTND) VALUES (103, '17', 3);" +
                "INSERT INTO TB_FORMS VALUES ('BE checks.xml', '<Forms><Form FeatureClass=\"LM_OW_PROPERTY\"><TextBox Name=\"PROPERTY_NUMBER\" /><TextBox Name=\"FID_IDENTND\" /><TextBox Name=\"EGRIS_EGRID\" /></Form></Forms>');");

            // 100: number 17 in district 3 as 103, E-GRID too short; 101: no number, check digits 26 (25 is right); 102: none.
            foreach (var fid in new long[] { 100, 101, 102 })
            {
                ShowForm("LM_OW_PROPERTY", fid, new LmOwProperty());
            }

            // Each warning line starts with "Warning " (8 characters), which Substring(8) removes;
            // the warnings for 100 come first, then those for 101, and 102 adds none.
            Assert.Equal(new[]
            {
                "PROPERTY_NUMBER: " + Properties.Resources.DlgOwPropertyPropertyNumberIsExisting,
                "EGRIS_EGRID: " + Properties.Resources.DlgOwPropertyEgridWrongLength,
                "PROPERTY_NUMBER: " + Properties.Resources.DlgOwPropertyPropertyNumberNotNull,
                "EGRIS_EGRID: " + Properties.Resources.DlgOwPropertyEgridIsNotValid,
            }, output.ToString().Split('\n').Where(l => l.StartsWith("Warning ")).Select(l => l.Substring(8).TrimEnd()).ToArray());
        }

        [Fact]
        public void InsuranceFormLinksOnlyAPickedBuildingAndTellsTheNumberIsUsed()
        {
            // Only the first pick, 200, is linked; 500 is not.
            ShowForm("LM_BU_BUILD_BUILD_INSUR", 400, new LmBuBuildBuildInsur(), "%Edit", "%View", "$GBINSUSELECTBUILDING", "200", "$GBINSUSELECTBUILDING", "500");

            Assert.Equal(new[] { "200" }, Rows("SELECT FID_BU_BUILDING FROM LM_BU_BUILD_BUILD_INSUR WHERE FID = 400"));
            Assert.Contains("$GBLASTINSURANCEINDEX = Die Gebäudeversicherungsnummer existier bereits.", output.ToString());
        }

        [Fact]
        public void HouseEntranceTakesTheLocationOfARoadSectionOrOfALocationNamesParent()
        {
            // Picking 600 stores location 60, then picking 710 on the same entrance replaces it
            // with 70.
            ShowForm("LM_BU_HOUSE_ENTRANCE", 500, new LmBuHouseEntrance(), "%Edit", "%View", "$GBHOUSEENTERSELECTLOCAL", "600");
            Assert.Equal(new[] { "60" }, Rows("SELECT FID_LO_LOCATION FROM LM_BU_HOUSE_ENTRANCE"));

            ShowForm("LM_BU_HOUSE_ENTRANCE", 500, new LmBuHouseEntrance(), "%Edit", "%View", "$GBHOUSEENTERSELECTLOCAL", "710");
            Assert.Equal(new[] { "70" }, Rows("SELECT FID_LO_LOCATION FROM LM_BU_HOUSE_ENTRANCE"));
        }

        private void ShowForm(string featureClass, long fid, DialogPlugIn plugIn, params string[] clicks)
        {
            // The dialog is looked up from the document's feature class of that name; the clicks
            // are replayed on the single FID given.
            var dialog = session.Document.Dialogs.Item(session.Document.Connection.FeatureClasses[featureClass]);
            session.ShowForm(dialog, new[] { plugIn }, new[] { fid }, clicks);
        }

        /// <summary>
        /// Runs the statements straight on the document's database, outside the form layer.
        /// </summary>
        private void Execute(string sql) => new SqliteCommand(sql, session.Document.Connection.Database).ExecuteNonQuery();

        private string[] Rows(string sql)
        {
            using (var command = new SqliteCommand(sql, session.Document.Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                var rows = new List<string>();
                while (reader.Read())
                {
                    // Converts with the current culture.
                    rows.Add(Convert.ToString(reader.GetValue(0)));
                }
                return rows.ToArray();
            }
        }
    }
}
