/*
 * Drives the SG dialog plug-ins through the host's forms on a throw-away SQLite file, then checks
 * the rows they leave and the messages in the captured output. The constructor builds the file
 * from the embedded Document.sql over its own connection and closes it before the session opens
 * the file. Dispose stops the session and disposes its connection before it deletes the file.
 * ShowForm opens a feature class's dialog for one FID with one plug-in and a scripted list of
 * clicks. The E-GRID commands are reached through the menu path in EgridMenu, and the insurance
 * and house entrance forms are put into edit and then view before anything is picked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using BELDERIX.LM.SG.Kantonskit.DialogPlugins;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.LM.SG.Kantonskit.Tests
{
    /// <summary>
    /// The SG forms' dialog plug-ins as the host attaches them, on a document file (Document.sql) with
    /// the property, building insurance and house entrance classes.
    /// </summary>
    public class DialogPluginsTests : IDisposable
    {
        /// <summary>
        /// The trailing slash joins this submenu with an item name to form a menu path.
        /// </summary>
        private const string EgridMenu = "Ow Dialog mnu KKEgris/";
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// The Guid gives each test instance its own database file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), $"sg-{Guid.NewGuid():N}.sqlite");

        public DialogPluginsTests()
        {
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var stream = new StreamReader(typeof(DialogPluginsTests).Assembly.GetManifestResourceStream("Document.sql")))
            {
                database.Open();
                // The script runs as one command, and this connection closes before the session
                // opens the file.
                new SqliteCommand(stream.ReadToEnd(), database).ExecuteNonQuery();
            }
            session = new HostSession(output);
            session.Start(file);
        }

        public void Dispose()
        {
            // The session is stopped and its connection disposed before the delete, so the file is
            // no longer held open.
            session.Stop();
            session.Document.Connection.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void EgridInputChecksATextPastedThroughTheContextMenu()
        {
            using (var window = new DialogPlugInEGRIDInput())
            {
                var box = (TextBox)window.Controls["txtBo_EGRIDinput"];
                // Typed (the key released), then an invalid E-GRID pasted over it with the text box's menu.
                box.Text = "CH123456789095";
                // OnKeyUp is protected, so reflection raises KeyUp as a released key would; the
                // valid text must turn OK on.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.None) });
                Assert.True(window.Controls["btn_OK"].Enabled);
                box.SelectAll();
                // Paste replaces the selection without a key event, so OK turning off shows the
                // check reacts to pasted text too.
                box.Paste("CH123456789096");

                Assert.False(window.Controls["btn_OK"].Enabled);
            }
        }

        [Fact]
        public void ChangeWritesAValidEgridOnlyWhereNoneIsSet()
        {
            ShowForm("LM_OW_PROPERTY", 100, new LmOwPropertyEGRID(), EgridMenu + "Ow Dialog mnu KKchange Egris", "txtBo_EGRIDinput=CH123456789095", "btn_OK");
            // Row 101 is opened with no input at all; the asserts show that it keeps its existing
            // E-GRID and that the not-enough-details message appears.
            ShowForm("LM_OW_PROPERTY", 101, new LmOwPropertyEGRID(), EgridMenu + "Ow Dialog mnu KKchange Egris");

            // FID < 102 leaves out row 102. Without COALESCE, a NULL E-GRID makes the whole
            // concatenation NULL, which comes back as "".
            Assert.Equal(new[] { "100:CH123456789095", "101:CH471100004225" }, Rows("SELECT FID || ':' || EGRIS_EGRID FROM LM_OW_PROPERTY WHERE FID < 102 ORDER BY FID"));
            Assert.Contains("E-GRID erfolgreich eingetragen!", output.ToString());
            Assert.Contains("Nicht genug Angaben für die Funktion!", output.ToString());
        }

        [Fact]
        public void DeleteRemovesAnOwnEgridAndRefusesAForeignOne()
        {
            // Row 101 loses its E-GRID and prefix; row 102 keeps both, and the refusal message is
            // written.
            ShowForm("LM_OW_PROPERTY", 101, new LmOwPropertyEGRID(), EgridMenu + "Ow Dialog mnu KKdelete Egris");
            ShowForm("LM_OW_PROPERTY", 102, new LmOwPropertyEGRID(), EgridMenu + "Ow Dialog mnu KKdelete Egris");

            Assert.Equal(new[] { "101::", "102:CH123456789095:" }, Rows("SELECT FID || ':' || COALESCE(EGRIS_EGRID, '') || ':' || COALESCE(EGRIS_EGRID_PREFIX, '') FROM LM_OW_PROPERTY WHERE FID > 100 ORDER BY FID"));
            Assert.Contains("Fremder E-GRID darf nicht gelöscht werden!", output.ToString());
        }

        [Fact]
        public void InsuranceFormLinksOnlyAPickedBuildingAndShowsTheUsedIndices()
        {
            // The second pick, 500, must leave building 200 linked to row 400.
            ShowForm("LM_BU_BUILD_BUILD_INSUR", 400, new LmBuBuildBuildInsur(), "%Edit", "%View", "$GBINSUSELECTBUILDING", "200", "$GBINSUSELECTBUILDING", "500");

            Assert.Equal(new[] { "200" }, Rows("SELECT FID_BU_BUILDING FROM LM_BU_BUILD_BUILD_INSUR WHERE FID = 400"));
            // The used indices appear joined by " | ".
            Assert.Contains("$GBLASTINSURANCEINDEX = Verwendet: 1 | 2 | 4", output.ToString());
        }

        [Fact]
        public void HouseEntranceTakesTheLocationOfARoadSectionOrOfALocationNamesParent()
        {
            // Row 500 is edited twice. The query reads the whole table, so the single expected
            // value also proves there is one row.
            ShowForm("LM_BU_HOUSE_ENTRANCE", 500, new LmBuHouseEntrance(), "%Edit", "%View", "$GBHOUSEENTERSELECTLOCAL", "600");
            Assert.Equal(new[] { "60" }, Rows("SELECT FID_LO_LOCATION FROM LM_BU_HOUSE_ENTRANCE"));

            ShowForm("LM_BU_HOUSE_ENTRANCE", 500, new LmBuHouseEntrance(), "%Edit", "%View", "$GBHOUSEENTERSELECTLOCAL", "710");
            Assert.Equal(new[] { "70" }, Rows("SELECT FID_LO_LOCATION FROM LM_BU_HOUSE_ENTRANCE"));
        }

        private void ShowForm(string featureClass, long fid, DialogPlugIn plugIn, params string[] clicks)
        {
            // The dialog is looked up by the feature class object from the connection.
            var dialog = session.Document.Dialogs.Item(session.Document.Connection.FeatureClasses[featureClass]);
            session.ShowForm(dialog, new[] { plugIn }, new[] { fid }, clicks);
        }

        private string[] Rows(string sql)
        {
            using (var command = new SqliteCommand(sql, session.Document.Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                var rows = new List<string>();
                while (reader.Read())
                {
                    // Convert.ToString turns DBNull into an empty string, so NULL columns read
                    // back as "".
                    rows.Add(Convert.ToString(reader.GetValue(0)));
                }
                return rows.ToArray();
            }
        }
    }
}
