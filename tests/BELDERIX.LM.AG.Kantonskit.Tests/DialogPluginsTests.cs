/*
 * Runs the AG Kantonskit dialog plug-ins, document plug-ins and options page through a HostSession
 * opened on a temporary SQLite file built from the embedded Document.sql script. Most tests drive
 * the host with command strings (FORM, FORMSAVE, JOB, DOCMENU, OPTIONS), then read rows with Rows
 * or look in the host's output for messages. Some tests build a window or plug-in directly and
 * call its members. Each instance has its own file, which is deleted in Dispose after the session
 * stops and the document's connection is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELDERIX.LM.AG.Kantonskit.DataModel;
using BELDERIX.LM.AG.Kantonskit.DialogPlugins;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.LM.AG.Kantonskit.Tests
{
    /// <summary>
    /// The AG forms' dialog plug-ins as the host attaches them to the forms (FORM, FORMSAVE), on a
    /// document file of Document.sql.
    /// </summary>
    public class DialogPluginsTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// The Guid in "N" format gives each instance its own 32-hex-digit file name, so the tests
        /// never share a database.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), $"ag-{Guid.NewGuid():N}.sqlite");

        public DialogPluginsTests()
        {
            // GetManifestResourceStream returns null if the resource name is missing, and
            // StreamReader then throws before any table exists.
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var stream = new StreamReader(typeof(DialogPluginsTests).Assembly.GetManifestResourceStream("Document.sql")))
            {
                database.Open();
                // The whole script runs as one command, and the connection is closed before the
                // session opens the same file.
                new SqliteCommand(stream.ReadToEnd(), database).ExecuteNonQuery();
            }
            session = new HostSession(output);
            session.Start(file);
            // Here the plug-in assembly is loaded after Start has opened the file.
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
        }

        public void Dispose()
        {
            session.Stop();
            // The document's connection is disposed before File.Delete, so the file is closed
            // before it is deleted.
            session.Document.Connection.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void EgridChangeWritesAValidEgridOnlyWhereNoneIsSet()
        {
            // 100 gets a new E-GRID and confirms it with OK; 103 gets an input but no OK; 101 is
            // opened with no input at all.
            session.Execute("FORM LM_OW_PROPERTY 100 \"e-GRIS EGRID/Change e-GRIS EGRID\" txtBo_EGRIDinput=CH123456789095 btn_OK");
            session.Execute("FORM LM_OW_PROPERTY 103 \"e-GRIS EGRID/Change e-GRIS EGRID\" txtBo_EGRIDinput=CH123456789096");
            session.Execute("FORM LM_OW_PROPERTY 101 \"e-GRIS EGRID/Change e-GRIS EGRID\"");

            // 100 gets the typed value, 101 keeps its existing E-GRID, and 103 stays empty, since
            // nothing is written without OK.
            Assert.Equal(new[] { "100:CH123456789095", "101:CH471100004225", "103:" }, Rows("SELECT FID || ':' || COALESCE(EGRIS_EGRID, '') FROM LM_OW_PROPERTY WHERE FID IN (100, 101, 103) ORDER BY FID"));
            Assert.Contains("E-GRID erfolgreich eingetragen!", output.ToString());
            Assert.Contains("Nicht genug Angaben für die Funktion!", output.ToString());
        }

        [Fact]
        public void EgridInputChecksATextPastedThroughTheContextMenu()
        {
            using (var window = new DialogPlugInEGRIDInput())
            {
                // The window is built without the host, and its controls are found by name.
                var box = (TextBox)window.Controls["txtBo_EGRIDinput"];
                // Typed (the key released), then an invalid E-GRID pasted over it with the text box's menu.
                box.Text = "CH123456789095";
                // OnKeyUp is protected, so reflection raises the key-up a typed entry would cause;
                // the valid E-GRID then enables OK.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.None) });
                Assert.True(window.Controls["btn_OK"].Enabled);
                box.SelectAll();
                // Paste replaces the selection without any key event, yet OK turns off, so the
                // window checks pasted text as well.
                box.Paste("CH123456789096");

                Assert.False(window.Controls["btn_OK"].Enabled);
            }
        }

        [Fact]
        public void EgridDeleteRemovesAnOwnEgridAndRefusesAForeignOne()
        {
            // 101 holds an E-GRID of its own and 102 a foreign one.
            session.Execute("FORM LM_OW_PROPERTY 101 \"e-GRIS EGRID/Delete EGRID\"");
            session.Execute("FORM LM_OW_PROPERTY 102 \"e-GRIS EGRID/Delete EGRID\"");

            // 101 loses the E-GRID, its prefix and its counter; 102 keeps its E-GRID.
            Assert.Equal(new[] { "101:::", "102:CH123456789095::" }, Rows("SELECT FID || ':' || COALESCE(EGRIS_EGRID, '') || ':' || COALESCE(EGRIS_EGRID_PREFIX, '') || ':' || COALESCE(EGRIS_EGRID_COUNTER, '') FROM LM_OW_PROPERTY WHERE FID IN (101, 102) ORDER BY FID"));
            Assert.Contains("Fremder E-GRID darf nicht gelöscht werden!", output.ToString());
        }

        [Fact]
        public void PropertyFormLinksThePerimeterOfTheSelectedJobAndWarnsOfAUsedNumber()
        {
            // No job is selected yet, so 103 gets no perimeter; after JOB 7, 100 gets perimeter 5.
            session.Execute("FORM LM_OW_PROPERTY 103 %Edit $APISETACTUALJOB");
            session.Execute("JOB 7");
            session.Execute("FORM LM_OW_PROPERTY 100 %Edit $APISETACTUALJOB");

            Assert.Equal(new[] { "100:5", "103:" }, Rows("SELECT FID || ':' || COALESCE(FID_AD_MUTPERIMETER, '') FROM LM_OW_PROPERTY WHERE FID IN (100, 103) ORDER BY FID"));
            Assert.Contains("Vorsicht: die Grundstücksnummer wurde schon vergeben", output.ToString());
        }

        [Fact]
        public void InsuranceFormsLinkAPickedBuildingAndShowTheUsedIndicesAndTheHighestNumber()
        {
            // The first pick (200) is linked; the second pick (500) gives no matching object and
            // is not linked.
            session.Execute("FORM LM_BU_BUILD_BUILD_INSUR 400 %Edit $GBINSUSELECTBUILDING 200 $GBINSUSELECTBUILDING 500");
            session.Execute("FORM LM_BU_BUILDING_INSURANCE 300");

            Assert.Equal(new[] { "200" }, Rows("SELECT FID_BU_BUILDING FROM LM_BU_BUILD_BUILD_INSUR WHERE FID = 400"));
            // Labels show up in the output as "$APINAME = text"; the used indices are joined with
            // " | ".
            Assert.Contains("$GBLASTINSURANCEINDEX = Verwendet: 1 | 2 | 4", output.ToString());
            Assert.Contains("Es konnte kein passendes Objekt bestimmt werden!", output.ToString());
            Assert.Contains("$GBLASTINSURANCENUMBER = 9250", output.ToString());
        }

        [Fact]
        public void InsuranceFormShowsADashOnceNoNumberAbove9000IsLeft()
        {
            // The plug-in is kept so that OnRecordMoved can be called on the same instance after
            // the form is shown.
            var plugIn = new LmBuBuildingInsurance();
            var dialog = session.Document.Dialogs.Item(session.Document.Connection.FeatureClasses["LM_BU_BUILDING_INSURANCE"]);
            var label = (Autodesk.Map.IM.Forms.Label)dialog.Controls.ApiItem("$GBLASTINSURANCENUMBER");
            // The form shows record 300 with no clicks, and the label shows the highest number,
            // 9250.
            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { plugIn }, new[] { 300L }, new string[0]);
            Assert.Equal("9250", label.Text);

            // The numbers are changed to ones below 9000, then the user moves to another record.
            new SqliteCommand("UPDATE LM_BU_BUILDING_INSURANCE SET INSURANCE_NUMBER = '17'", session.Document.Connection.Database).ExecuteNonQuery();
            // Calls the record-moved handler by hand, as the user would by moving to another
            // record; with every number now 17, none is above 9000.
            plugIn.OnRecordMoved(dialog, new Autodesk.Map.IM.Forms.Events.RecordMovedEventArgs());

            Assert.Equal("-", label.Text);
        }

        [Fact]
        public void HouseEntranceTakesTheLocationOfARoadSectionOrOfALocationNamesParent()
        {
            // Picking 600 stores location 60, and picking 710 stores 70; each pick replaces the
            // stored location.
            session.Execute("FORM LM_BU_HOUSE_ENTRANCE 500 %Edit $GBHOUSEENTERSELECTLOCAL 600");
            Assert.Equal(new[] { "60" }, Rows("SELECT FID_LO_LOCATION FROM LM_BU_HOUSE_ENTRANCE"));

            session.Execute("FORM LM_BU_HOUSE_ENTRANCE 500 %Edit $GBHOUSEENTERSELECTLOCAL 710");
            Assert.Equal(new[] { "70" }, Rows("SELECT FID_LO_LOCATION FROM LM_BU_HOUSE_ENTRANCE"));
        }

        [Fact]
        public void DeforestationExportsTheCrossTableOfItsAreasAndTheProperties()
        {
            // The host's file dialogs open in its folder BelderixHostDialogs: a plain file name is saved there.
            var name = $"ag-{Guid.NewGuid():N}.csv";
            var csv = Path.Combine(Path.GetTempPath(), "BelderixHostDialogs", name);

            // The argument after $LMAGEXPORTAREA is the file name given to the save dialog.
            session.Execute($"FORM LM_AG_FL_DEFORESTATION 900 %Edit $LMAGEXPORTAREA {name}");

            // One column for each property number, then Summe: 70 + 50 = 120 and 0 + 80 = 80.
            Assert.Equal(new[] { "Grundstücksnummer,1001,1003,Summe", "Rodungfläche,70,50,120", "Realersatz,0,80,80", "temp. Rodung mit Realersatz vor Ort,0,0,0", "Massnahmen Natur-/Landschaftschutz,0,0,0" }, File.ReadAllLines(csv));
            File.Delete(csv);
        }

        [Fact]
        public void DeforestationOnASinglePropertyExportsItsCrossTable()
        {
            var name = $"ag-{Guid.NewGuid():N}.csv";
            var csv = Path.Combine(Path.GetTempPath(), "BelderixHostDialogs", name);
            // Removing the intersections with section 810 leaves property 1003 alone, so each
            // Summe equals its only value.
            new SqliteCommand("DELETE FROM LM_IS_DEFOR_ESTATE WHERE FID_SEC = 810", session.Document.Connection.Database).ExecuteNonQuery();

            session.Execute($"FORM LM_AG_FL_DEFORESTATION 900 %Edit $LMAGEXPORTAREA {name}");

            Assert.Equal(new[] { "Grundstücksnummer,1003,Summe", "Rodungfläche,50,50", "Realersatz,80,80", "temp. Rodung mit Realersatz vor Ort,0,0", "Massnahmen Natur-/Landschaftschutz,0,0" }, File.ReadAllLines(csv));
            File.Delete(csv);
        }

        [Fact]
        public void DeforestationAreaCopiesItsRoundedAreaIntoTheNominalArea()
        {
            session.Execute("FORM LMAG_FL_DEFOREST_AREA 911 %Edit $LMAGCOPYAREA");

            // The form's copy button stores the rounded area as 81.
            Assert.Equal(new[] { "81" }, Rows("SELECT AREA_NOMINAL FROM LMAG_FL_DEFOREST_AREA WHERE FID = 911"));
        }

        [Fact]
        public void LocationSavesItsColourAlsoAsDecimal()
        {
            // FORMSAVE saves the form with the hex colour set.
            session.Execute("FORMSAVE LM_LO_LOCATION 60 DISPLAY_COLOR=#1A2B3C");

            // The decimal is the colour with alpha FF: 0xFF1A2B3C = 4278190080 + 1715004 =
            // 4279905084.
            Assert.Equal(new[] { "#1A2B3C|4279905084" }, Rows("SELECT DISPLAY_COLOR || '|' || DISPLAY_COLOR_DECIMAL FROM LM_LO_LOCATION"));
        }

        [Fact]
        public void JobMenuOpensTheSelectedJobsFormOrAllJobsInLive()
        {
            // The document plug-in is added by hand and gets the session's document.
            session.DocumentPlugIns.Add(new DocumentPlugins.DocPlugInJobForm { Document = session.Document });

            session.Execute("DOCMENU AttachmentsListContextMenu \"Job Formular öffnen\"");
            session.Execute("JOB 7");
            session.Execute("DOCMENU AttachmentsListContextMenu \"Job Formular öffnen\"");

            // With no job selected the menu opens the form on all jobs (1 and 7); after JOB 7 the
            // last line holds 7 alone.
            Assert.Contains("Form TB_JOB shows FIDs: 1, 7", output.ToString());
            Assert.EndsWith("Form TB_JOB shows FIDs: 7", output.ToString().TrimEnd());
        }

        [Fact]
        public void KitSettingsPageSavesTheJobMapRendererPathUnlessCancelled()
        {
            // The first call saves the path; the second sets another path and cancels it.
            session.Execute("OPTIONS DocOptionsKKSettings txtBo_JobMap_Path=/ag/jmr.xml");
            session.Execute("OPTIONS DocOptionsKKSettings txtBo_JobMap_Path=/ag/other.xml CANCEL");

            // ORDER BY 1 sorts by the concatenated column; only one settings row exists, with the
            // path from the first call.
            Assert.Equal(new[] { "AC_JOBMAPRENDERER|JMRCONFIGFILE|/ag/jmr.xml" }, Rows("SELECT ITEMTHEMA || '|' || ITEMKEY || '|' || ITEMVALUE FROM TB_SETTINGS ORDER BY 1"));
            Assert.Contains("txBo_AVGBS_Sender = AVGBS-Erweiterung nicht aktiviert", output.ToString());
        }

        [Fact]
        public void KitToolsRunEveryIntersectionButTheRealEstateOldNewOneUnderIntelliMap()
        {
            var connection = session.Document.Connection;
            // The deforestation/property intersection names its three classes; the second one has
            // only a name.
            connection.Intersections.Add(new Autodesk.Map.IM.Data.Doc.Intersection(1, "Rodung/Liegenschaft")
                { PrimaryFeatureClassName = "LMAG_FL_DEFOREST_AREA", SecondaryFeatureClassName = "LM_REAL_ESTATE_TSUR", IntersectionFeatureClassName = "LM_IS_DEFOR_ESTATE" });
            connection.Intersections.Add(new Autodesk.Map.IM.Data.Doc.Intersection(2, "Real Estate old/Real Estate new"));
            session.DocumentPlugIns.Add(new DocumentPlugins.CreateAllIntersections { Document = session.Document });
            // CurrentlyRunning is static, so it is set to IntelliMap just for the command and
            // restored in finally, even if the command throws.
            var product = Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning;
            Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning = Autodesk.Map.IM.Config.Product.IntelliMap;
            try
            {
                session.Execute("DOCMENU DocumentContextMenu \"LMCH KK Tools/Alle Verschnitte ausführen\"");
            }
            finally
            {
                Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning = product;
            }

            // Area 910 overlaps properties 810 and 811 (50 each), and area 911 overlaps 811 (100);
            // the areas are cut to whole numbers.
            Assert.Equal(new[] { "910|810|50", "910|811|50", "911|811|100" }, Rows("SELECT FID_PRIM || '|' || FID_SEC || '|' || CAST(AREA AS INTEGER) FROM LM_IS_DEFOR_ESTATE ORDER BY FID_PRIM, FID_SEC"));
            Assert.Contains("Es wurden 2 Verschnitte ausgeführt!", output.ToString());
        }

        private string[] Rows(string sql)
        {
            using (var command = new SqliteCommand(sql, session.Document.Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                var rows = new List<string>();
                while (reader.Read())
                {
                    // InvariantCulture keeps decimal numbers and areas in a form that does not
                    // depend on the machine's culture.
                    rows.Add(Convert.ToString(reader.GetValue(0), System.Globalization.CultureInfo.InvariantCulture));
                }
                return rows.ToArray();
            }
        }
    }
}
