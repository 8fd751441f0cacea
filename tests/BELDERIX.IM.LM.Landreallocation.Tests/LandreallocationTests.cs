/*
 * Runs the land reallocation plug-ins inside a scripted host session against a SQLite document
 * built from an embedded script. Results are checked through SQL on the same connection and
 * through the text the session writes to its output. The constructor builds the document file
 * before starting the session on it, and loads the plug-in assembly last. Dispose stops the
 * session and releases the connection before deleting the temporary files. The import and
 * intersection cases also build a second AV database, register it in TB_DOCUMENTS and seed import
 * data.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BELDERIX.IM.LM.Landreallocation.Controllers;
using BELDERIX.IM.LM.Landreallocation.DialogPlugins;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.LM.Landreallocation.Tests
{
    /// <summary>
    /// The land reallocation forms' dialog plug-ins as the host attaches them (FORM), on a document
    /// with footnotes and farm turnarounds.
    /// </summary>
    public class LandreallocationTests : IDisposable
    {
        /// <summary>
        /// Collects everything the session reports; many asserts search this text, so the session
        /// and the asserts must share this one writer.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// Each test instance gets fresh GUID-named files, so repeated or parallel runs never share
        /// a database.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), $"gm-{Guid.NewGuid():N}.sqlite");
        private readonly string avFile = Path.Combine(Path.GetTempPath(), $"av-{Guid.NewGuid():N}.sqlite");
        /// <summary>
        /// Command prefix naming the import admin page; callers append control names, "Name=Value"
        /// choices and button names, which follow it in order.
        /// </summary>
        private const string ImportPage = "DOCADMIN BELDERIX.IM.LM.Landreallocation.DocumentAdminPage.AdminOptionPage RESET ";

        public LandreallocationTests()
        {
            // The script must run before Start, because Start opens this very file as the
            // session's document.
            RunScript(file, "Document.sql");
            session = new HostSession(output);
            session.Start(file);
            session.LoadAssemblies(new[] { typeof(GmRaFarmTurnaroundADialogPlugIn).Assembly.Location });
        }

        public void Dispose()
        {
            session.Stop();
            // The connection is disposed before the delete, so the SQLite file is no longer held
            // open when it is removed.
            session.Document.Connection.Dispose();
            File.Delete(file);
            File.Delete(avFile);
        }

        [Fact]
        public void IndexButtonGivesTheFootnoteTheNextIndexOfItsRealEstate()
        {
            // Footnote 12 receives index 5, following the 4 held by footnote 11, while the other
            // rows keep theirs and 13 stays without one.
            session.Execute("FORM GM_RE_FOOTNODE 12 %Edit $APIGMFNINDEX");

            Assert.Equal(new[] { "10:1", "11:4", "12:5", "13:" }, Rows("SELECT FID || ':' || COALESCE(FOOT_INDEX, '') FROM GM_RE_FOOTNODE ORDER BY FID"));
        }

        [Fact]
        public void RealEstateFormListsItsFootnotesByIndexAndShortenedText()
        {
            var plugIn = new GmRealEstateDialogPlugIn();
            var dialog = session.Document.Dialogs.Item(session.Document.Connection.FeatureClasses["GM_REAL_ESTATE"]);
            // Real estate 5 is shown with only this plug-in and no clicks, so the tree holds what
            // the plug-in built when the form opened.
            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { plugIn }, new[] { 5L }, new string[0]);

            var tree = plugIn.FootNotesTreeview.GetControlOrDefault();
            Assert.Equal(new[] { "Fussnoten" }, tree.Nodes.Cast<Autodesk.Map.IM.Forms.TreeNode>().Select(n => n.Text));
            // Each child reads "index (text)"; a footnote with neither an index nor a text gives "
            // ()".
            Assert.Equal(new[] { "1 (Wegrecht z)", "4 (Quelle)", " ()" }, tree.Nodes.Cast<Autodesk.Map.IM.Forms.TreeNode>().Single().Nodes.Cast<Autodesk.Map.IM.Forms.TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void DoubleClickOnAFootnoteOpensItsForm()
        {
            var plugIn = new GmRealEstateDialogPlugIn();
            var dialog = session.Document.Dialogs.Item(session.Document.Connection.FeatureClasses["GM_REAL_ESTATE"]);
            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { plugIn }, new[] { 5L }, new string[0]);
            // The second child is index 4, which the index rows of the first case pair with FID
            // 11.
            var node = plugIn.FootNotesTreeview.GetControlOrDefault().Nodes.Cast<Autodesk.Map.IM.Forms.TreeNode>().Single().Nodes.Cast<Autodesk.Map.IM.Forms.TreeNode>().ElementAt(1);

            // Two clicks in a row make the double click.
            node.PerformClick();
            node.PerformClick();
            // The expected line may appear only once queued window messages have run, so the loop
            // pumps messages until the line shows up or five seconds pass; a timeout then fails as
            // a plain miss in the assert below.
            var until = DateTime.Now.AddSeconds(5);
            while (!output.ToString().Contains("Form GM_RE_FOOTNODE shows FIDs: 11") && DateTime.Now < until)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }

            Assert.Contains("Form GM_RE_FOOTNODE shows FIDs: 11", output.ToString());
        }

        [Fact]
        public void FootnoteMenuOfTheRealEstateFormAddsAFootnoteAndOpensIt()
        {
            // Chooses the item "Neue Fussnote" under the node Fussnoten of the tree on the form of
            // real estate 5.
            session.Execute("FORMTREE GM_REAL_ESTATE 5 $APIFOOTNOTESTREEVIEW Fussnoten \"Neue Fussnote\"");

            // The new footnote takes the next FID of the document's one sequence.
            Assert.Equal(new[] { "33:5" }, Rows("SELECT FID || ':' || FID_REAL_ESTATE FROM GM_RE_FOOTNODE WHERE FID > 13"));
            Assert.Contains("shows FIDs: 33", output.ToString());
        }

        [Fact]
        public void FarmTurnaroundFormShowsTheRatedAreaAndItsDifference()
        {
            // Opens farm turnaround 20; the asserts read the API control values that the session
            // prints.
            session.Execute("FORM GM_RA_FARM_TURNAROUND_A 20");

            Assert.Contains("$APIAREAEXACTISRATING = 10.000", output.ToString());
            // A difference of 0.4 lies inside the band checked in the next case.
            Assert.Contains("$APIAREAEXACTISRATINGDIFF = Keine Differenz: 0.4", output.ToString());
        }

        [Fact]
        public void AreaCheckFlagsAnAreaOutsideTheBandAndAMissingValue()
        {
            var plugIn = new GmRaFarmTurnaroundADialogPlugIn();

            // The text gives the first argument minus the second to four places. 10.5 − 10.0 =
            // 0.5000 is still "Keine Differenz", while 0.6000 for 10.6 and -0.1000 for 9.9 both
            // count as a difference. A zero reference gives "Kein Wert gefunden" instead of a
            // number.
            Assert.Equal("Keine Differenz: 0.5000", plugIn.ValidateArea(10.5m, 10.0000m).ResultText);
            Assert.Equal("Differenz: 0.6000", plugIn.ValidateArea(10.6m, 10.0000m).ResultText);
            Assert.Equal("Differenz: -0.1000", plugIn.ValidateArea(9.9m, 10.0000m).ResultText);
            Assert.Equal("Kein Wert gefunden", plugIn.ValidateArea(7m, 0m).ResultText);
        }

        [Fact]
        public void DataModelUpdateOnAnOracleSchemaMarksTheViewsReadOnly()
        {
            // Rows also runs statements that return nothing; the reader just yields no rows.
            Rows("CREATE VIEW GM_RE_V AS SELECT * FROM GM_RE_FOOTNODE");
            Rows("INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME) VALUES (4, 'GM_RE_V')");

            // Switches the session to an Oracle schema named GM before the data model update runs.
            session.Execute("ORACLESCHEMA GM");
            session.Execute("DATAMODELUPDATE");

            // Only the view gets a feature representation; the table's entry stays empty.
            Assert.Equal(new[] { "GM_RE_FOOTNODE:", "GM_RE_V:{TB_DICTIONARY.Caption}: {FID}" },
                Rows("SELECT F_CLASS_NAME || ':' || COALESCE(FEATURE_REPRESENTATION, '') FROM TB_DICTIONARY WHERE F_CLASS_ID IN (1, 4) ORDER BY F_CLASS_ID"));
            Assert.Contains("Landumlegung 24.0.0: Update 2024.", output.ToString());
            // The update records the module version under the DATAMODEL theme.
            Assert.Equal(new[] { "24.0.0" }, Rows("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = 'DATAMODEL' AND ITEMKEY = '84.9.50'"));
        }

        [Fact]
        public void ImportPageUpdatesAndAddsTheMunicipalitysRealEstatesAndReplacesItsLines()
        {
            GiveTheAvDocument();

            // Chooses document AV and NB ident TG0001, loads the data, then runs the import.
            session.Execute(ImportPage + "SelectDocumentComboBox=AV SelectNbIdentComboBox=TG0001 LoadDataButton RunImportButton");

            // Import hints carry a timestamp, which the row check below replaces with DATE. After
            // the import, 131 is updated, 132 is unchanged, 133 (property 900) gets no hint and
            // 144 is new.
            Assert.Contains("Import beendet, bitte Daten prüfen.", output.ToString());
            // The new real estate takes the next FID of the document's one sequence.
            Assert.Equal(new[]
            {
                "131|100|POLYGON ((0 0, 60 0, 60 50, 0 50, 0 0))|Import aktualisiert DATE",
                "132|101|POLYGON ((50 0, 100 0, 100 50, 50 50, 50 0))|DATE - Import: keine Veränderung!",
                "133|900|POLYGON ((200 0, 250 0, 250 50, 200 50, 200 0))|",
                "144|102|POLYGON ((0 50, 50 50, 50 100, 0 100, 0 50))|Import neu DATE",
            }, Rows("SELECT FID || '|' || LM_PROPERTY_NUMBER || '|' || GEOM || '|' || COALESCE(LM_IMPORT_HINT, '') FROM GM_REAL_ESTATE_OLD ORDER BY FID")
                .Select(r => Regex.Replace(r, @"\d\d\.\d\d\.\d{4}-\d\d:\d\d:\d\d", "DATE")));
            // The line features now hold the imported boundary lines, ordered by FID.
            Assert.Equal(new[] { "LINESTRING (200 0, 250 0)", "LINESTRING (0 0, 60 0)", "LINESTRING (60 0, 60 50)" }, Rows("SELECT GEOM FROM GM_REAL_ESTATE_OLD_L ORDER BY FID"));
        }

        [Fact]
        public void ImportPageLoadsNothingWithoutChoicesOrFromADocumentWithoutTheAvTables()
        {
            GiveTheAvDocument();
            // GM2 points at the main document, which lacks the AV tables.
            AddDocument("GM2", file);

            // The first load has no choices and is refused; the second picks GM2 and fails on the
            // missing tables.
            session.Execute(ImportPage + "LoadDataButton");
            session.Execute(ImportPage + "SelectDocumentComboBox=GM2 SelectNbIdentComboBox=TG0001 LoadDataButton");

            // Carriage returns are stripped, so the match holds on either line ending.
            Assert.Contains("Clicked LoadDataButton\n  Bitte Dokument und NBIdent angeben.", output.ToString().Replace("\r", ""));
            Assert.Contains("Clicked LoadDataButton\n  Mehrere Tabellen nicht gefunden.", output.ToString().Replace("\r", ""));
        }

        [Fact]
        public void OldRealEstateFormListsTheMunicipalitiesItsSurfaceIntersects()
        {
            GiveTheAvDocument();
            // Intersections.sql is added to the main document after the AV data is in place.
            Rows(new StreamReader(typeof(LandreallocationTests).Assembly.GetManifestResourceStream("Intersections.sql")).ReadToEnd());
            var dialog = session.Document.Dialogs.Item(session.Document.Connection.FeatureClasses["GM_REAL_ESTATE_OLD"]);
            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { new GmRealEstateOldDialogPlugIn() }, new[] { 131L }, new string[0]);

            // The tree is found by its API name on the shown dialog, not through a plug-in
            // property.
            var tree = new BelderixApiControlOfT<Autodesk.Map.IM.Forms.TreeView>("$APIMUNICIPALITYTREEVIEW", dialog).GetControlOrDefault();
            var group = tree.Nodes.Cast<Autodesk.Map.IM.Forms.TreeNode>().Single();
            Assert.Equal("Gemeinden", group.Text);
            Assert.Equal(new[] { "Frauenfeld (TG0001)", "Gachnang (TG0002)" }, group.Nodes.Cast<Autodesk.Map.IM.Forms.TreeNode>().Select(n => n.Text));
        }

        /// <summary>
        /// Builds the AV file from Av.sql, seeds the main document with Import.sql, then registers
        /// AV, so the file exists before its name is listed.
        /// </summary>
        private void GiveTheAvDocument()
        {
            RunScript(avFile, "Av.sql");
            Rows(new StreamReader(typeof(LandreallocationTests).Assembly.GetManifestResourceStream("Import.sql")).ReadToEnd());
            AddDocument("AV", avFile);
        }

        private void AddDocument(string name, string fileName)
        {
            // Uses the session's own database connection, the same one the import page reads its
            // document list through.
            using (var command = new SqliteCommand("INSERT INTO TB_DOCUMENTS VALUES (@name, @file)", session.Document.Connection.Database))
            {
                command.Parameters.AddWithValue("@name", name);
                command.Parameters.AddWithValue("@file", fileName);
                command.ExecuteNonQuery();
            }
        }

        private static void RunScript(string database, string script)
        {
            using (var connection = new SqliteConnection("Data Source=" + database))
            using (var stream = new StreamReader(typeof(LandreallocationTests).Assembly.GetManifestResourceStream(script)))
            {
                connection.Open();
                // The whole script goes through one command, so a single resource may hold several
                // statements.
                new SqliteCommand(stream.ReadToEnd(), connection).ExecuteNonQuery();
            }
        }

        private string[] Rows(string sql)
        {
            using (var command = new SqliteCommand(sql, session.Document.Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                // TakeWhile keeps calling Read until it returns false, and only the first column
                // is kept. Convert.ToString turns a NULL into an empty string.
                return Enumerable.Range(0, int.MaxValue).TakeWhile(_ => reader.Read()).Select(_ => Convert.ToString(reader[0])).ToArray();
            }
        }
    }
}
