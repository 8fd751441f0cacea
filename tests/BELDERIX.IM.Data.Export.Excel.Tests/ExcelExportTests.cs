/*
 * Runs the Excel export add-in end to end through a host session and checks what it leaves behind.
 * Each test writes SQL into a new SQLite document and starts the host on that file with the add-in
 * loaded. It then drives a batch run, the definition form, the document menus or the data model
 * update. The checks read the workbook or CSV files, the host's console text and the export log.
 * The per-instance temp folder holds the document and also serves as the export target, so exports
 * and logs land next to doc.sqlite. xUnit builds a new instance for each test, so no two tests
 * share a folder or an output writer.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Update;
using Belderix.Host;
using BELDERIX.IM.Data.Export.Excel.DataModel;
using BELDERIX.IM.Data.Export.Excel.DialogPlugIns;
using DocumentFormat.OpenXml.Packaging;
using Mono.Data.Sqlite;
using Xunit;
using Xml = DocumentFormat.OpenXml.Spreadsheet;

namespace BELDERIX.IM.Data.Export.Excel.Tests
{
    /// <summary>
    /// The document holds pipes and the export definitions (OI_EXPORT_EXCEL): two active ones on
    /// WA_PIPE, one as WKT into "pipes", one as X/Y columns under the class's name, and one inactive.
    /// </summary>
    public class ExcelExportTests
    {
        /// <summary>
        /// Runs as one SQL batch. Tests append statements to it to change a feature or a definition
        /// before the host opens the file. Definition 2 has a NULL FILENAME, and the CSV test
        /// expects WA_PIPE.csv, so without a file name the export is named after the class.
        /// Definition 3 has ACTIVE 0.
        /// </summary>
        private const string Document =
            "CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, GEOM LINE, NAME TEXT);" +
            "INSERT INTO WA_PIPE VALUES (1, 'LINESTRING (1 2, 3 4)', 'Haupt'), (2, 'LINESTRING (10 20, 30 40, 50 60)', 'Neben');" +
            "CREATE TABLE OI_EXPORT_EXCEL (ID INTEGER PRIMARY KEY, ACTIVE INTEGER, EXPORTNAME TEXT, F_CLASS_NAME TEXT, FILENAME TEXT, GEOMDATAFORMAT TEXT, GEOMDATATYPE TEXT);" +
            "INSERT INTO OI_EXPORT_EXCEL VALUES (1, 1, 'Leitungen', 'WA_PIPE', 'pipes', 'WKT2D', 'Linie'), (2, 1, 'Punkte', 'WA_PIPE', NULL, 'PunktXY', 'Linie'), (3, 0, 'Alt', 'WA_PIPE', 'old', 'WKT2D', 'Linie');";

        /// <summary>
        /// Collects everything the host prints; the assertions search its text for the add-in's
        /// status messages.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Created when the instance is built, with a random name, and never deleted by these
        /// tests.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h052_" + Path.GetRandomFileName())).FullName;

        /// <summary>
        /// Passing SQL replaces the default document rather than adding to it, so tests that want
        /// the pipes and definitions pass Document plus their own statements.
        /// </summary>
        private HostSession OpenHost(string sql = Document)
        {
            var file = Path.Combine(folder, "doc.sqlite");
            // The connection is disposed before the host starts, so the host opens a file whose
            // tables are already written and closed.
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var command = new SqliteCommand(sql, database))
            {
                database.Open();
                command.ExecuteNonQuery();
            }
            var session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(OiExportExcelPlugIn).Assembly.Location });
            session.Start(file);
            return session;
        }

        /// <summary>
        /// Finds the sheet by name, follows its relationship id to the worksheet part and returns
        /// each row as an array of cell texts. Every cell is read as an inline string, so a cell
        /// stored any other way has a null InlineString and the read throws.
        /// </summary>
        private static string[][] SheetRows(string file, string sheetName)
        {
            using (var document = SpreadsheetDocument.Open(file, false))
            {
                var workbook = document.WorkbookPart;
                // Single throws unless exactly one sheet has this name.
                var sheet = workbook.Workbook.Descendants<Xml.Sheet>().Single(s => s.Name == sheetName);
                return ((WorksheetPart)workbook.GetPartById(sheet.Id)).Worksheet.Descendants<Xml.Row>()
                    .Select(r => r.Elements<Xml.Cell>().Select(c => c.InlineString.InnerText).ToArray()).ToArray();
            }
        }

        [Fact]
        public void BatchExportWritesTheActiveDefinitionsAsWorkbooks()
        {
            // Leitungen is active; Alt is inactive. The run reports Alt as not found, still
            // finishes successfully and writes no old.xlsx. Punkte is not requested, so it is not
            // exported.
            OpenHost().RunBatchClient(new[] { "BatchExport", "OutputDirectory=" + folder, "ExportFormat=XLSX", "ExportNames=Leitungen,Alt" });

            Assert.Contains("Export Name not Found", output.ToString());
            Assert.Contains("Opinet Excel Export finished successfully.", output.ToString());
            // The file takes its name from FILENAME, "pipes", and the sheet from the class,
            // WA_PIPE. The geometry header joins the column name and the format. The WKT is
            // written as stored.
            Assert.Equal(new[]
            {
                new[] { "FID", "NAME", "GEOM WKT2D" },
                new[] { "1", "Haupt", "LINESTRING (1 2, 3 4)" },
                new[] { "2", "Neben", "LINESTRING (10 20, 30 40, 50 60)" },
            }, SheetRows(Path.Combine(folder, "pipes.xlsx"), "WA_PIPE"));
            Assert.False(File.Exists(Path.Combine(folder, "old.xlsx")));
            // Single also checks that exactly one export log sits in the folder.
            var log = File.ReadAllText(Directory.GetFiles(folder, "*_OIExcelExport.log").Single());
            Assert.Contains("EXCEL EXPORT 'Leitungen'", log);
            Assert.Contains("with '2' exported objects", log);
        }

        [Fact]
        public void BatchExportWritesPointColumnsAsCsv()
        {
            // Punkte uses PunktXY and has no file name, so it writes WA_PIPE.csv. Feature 1 has 2
            // vertices and gets X1..Y2; feature 2 has 3 and fills X1..Y3. Row 1 ends after its 4
            // numbers and is not padded. Texts are quoted and numbers are not.
            OpenHost().RunBatchClient(new[] { "BatchExport", "OutputDirectory=" + folder, "ExportFormat=CSV", "ExportNames=Punkte" });

            // The widest row gives the coordinate headers; each feature has as many pairs as vertices.
            Assert.Equal(new[] { "\"FID\",\"NAME\",\"X1\",\"Y1\",\"X2\",\"Y2\",\"X3\",\"Y3\"", "1,\"Haupt\",1,2,3,4", "2,\"Neben\",10,20,30,40,50,60" },
                File.ReadAllLines(Path.Combine(folder, "WA_PIPE.csv")));
        }

        [Fact]
        public void ADecimalCommaStaysInOneCsvColumn()
        {
            // Saved so the finally block can put the thread culture back even if the run throws;
            // otherwise de-DE would stay on the thread for later tests.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE, 1.5 formats as "1,5", which contains the CSV separator.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // Gives feature 1 a first X of 1.5.
                OpenHost(Document + "UPDATE WA_PIPE SET GEOM = 'LINESTRING (1.5 2, 3 4)' WHERE FID = 1;")
                    .RunBatchClient(new[] { "BatchExport", "OutputDirectory=" + folder, "ExportFormat=CSV", "ExportNames=Punkte" });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // The value is quoted, so its comma stays inside one field, while whole numbers stay
            // unquoted as before.
            Assert.Equal("1,\"Haupt\",\"1,5\",2,3,4", File.ReadAllLines(Path.Combine(folder, "WA_PIPE.csv"))[1]);
        }

        [Fact]
        public void AMissingClassSkipsOnlyItsOwnDefinition()
        {
            // Adds an active definition on WA_NONE, a class the document lacks, and requests it
            // before Leitungen.
            OpenHost(Document + "INSERT INTO OI_EXPORT_EXCEL VALUES (4, 1, 'Fehlt', 'WA_NONE', 'none', 'WKT2D', 'Linie');")
                .RunBatchClient(new[] { "BatchExport", "OutputDirectory=" + folder, "ExportFormat=CSV", "ExportNames=Fehlt,Leitungen" });

            // The run ends with errors, yet the later definition still writes its file.
            Assert.Contains("Opinet Excel Export finished with errors.", output.ToString());
            Assert.True(File.Exists(Path.Combine(folder, "pipes.csv")));
        }

        [Fact]
        public void ThreeDimensionalWktCarriesTheHeights()
        {
            // The format is stored in lower case and the expected header reads WKT3D, so the value
            // is matched regardless of case.
            OpenHost(Document + "UPDATE OI_EXPORT_EXCEL SET GEOMDATAFORMAT = 'wkt3d' WHERE ID = 1;")
                .RunBatchClient(new[] { "BatchExport", "OutputDirectory=" + folder, "ExportFormat=CSV", "ExportNames=Leitungen" });

            // The stored lines carry no heights, so each vertex gets a Z of 0.
            Assert.Equal(new[] { "\"FID\",\"NAME\",\"GEOM WKT3D\"", "1,\"Haupt\",\"LINESTRING Z (1 2 0, 3 4 0)\"", "2,\"Neben\",\"LINESTRING Z (10 20 0, 30 40 0, 50 60 0)\"" },
                File.ReadAllLines(Path.Combine(folder, "pipes.csv")));
        }

        [Fact]
        public void BatchExportStopsOnAMissingFolderOrAnUnknownFormat()
        {
            // Both runs use one session, so output holds both messages.
            var session = OpenHost();

            session.RunBatchClient(new[] { "BatchExport", "OutputDirectory=" + Path.Combine(folder, "none"), "ExportFormat=XLSX", "ExportNames=Leitungen" });
            session.RunBatchClient(new[] { "BatchExport", "OutputDirectory=" + folder, "ExportFormat=PDF", "ExportNames=Leitungen" });

            // Neither run leaves a log, so both are refused before any export starts.
            Assert.Empty(Directory.GetFiles(folder, "*.log"));
            Assert.Contains("Invalid output directory", output.ToString());
            Assert.Contains("Unrecognized Export Format", output.ToString());
        }

        [Fact]
        public void FormListsCopyTheChosenFormatIntoItsField()
        {
            var session = OpenHost();
            // Imports the forms definition shipped next to the add-in assembly, then opens the
            // OI_EXPORT_EXCEL dialog on definition 1 with the plug-in attached. The test adds the
            // GEOMDATAFORMAT control itself, giving the plug-in a field to write into.
            Extensions.ImportDialogDefinition(new DocumentStructure(session.Document.Connection), Path.GetDirectoryName(typeof(OiExportExcelPlugIn).Assembly.Location), "BT_OI_Excel_Forms.xml", false);
            var dialog = session.Document.Dialogs.Item(session.Document.Connection.FeatureClasses["OI_EXPORT_EXCEL"]);
            var field = new Control("GEOMDATAFORMAT");
            dialog.Controls.Add(field);
            session.ShowForm(dialog, new DialogPlugIn[] { new OiExportExcelPlugIn() }, new[] { 1L }, new string[0]);
            // The combo box is looked up by the API name the plug-in gives it.
            var list = (ComboBox)dialog.Controls.ApiItem("$APISELECTGEOMDATAFORMAT");

            list.Select("PunktXYZ");

            // Item 0 is skipped; the four formats follow it.
            Assert.Equal(new[] { "WKT2D", "WKT3D", "PunktXY", "PunktXYZ" }, Enumerable.Range(1, list.Items.Count - 1).Select(i => list.Items[i]));
            Assert.Equal("PunktXYZ", field.Value);
            // The list goes back to its first item, "please choose", which leaves the field alone.
            Assert.Equal(0, list.Items.SelectedIndex);
        }

        /// <summary>
        /// Builds a document plug-in by type name through reflection; true allows a non-public
        /// constructor. It then sets the document and calls OnInitMenus so the plug-in adds its
        /// entries to the document's context menus.
        /// </summary>
        private DocumentPlugIn DocumentPlugIn(HostSession session, string name)
        {
            var plugIn = (DocumentPlugIn)Activator.CreateInstance(typeof(OiExportExcelPlugIn).Assembly.GetType("BELDERIX.IM.Data.Export.Excel.DocumentPlugIns." + name), true);
            plugIn.Document = session.Document;
            plugIn.OnInitMenus(session.Document, new MenusEventArgs(session.Document.ContextMenus));
            return plugIn;
        }

        [Fact]
        public void DocumentMenusOfferTheExportAndOpenTheDefinitions()
        {
            var session = OpenHost();
            session.Application.Connection = session.Document.Connection.TBSysConnection;

            DocumentPlugIn(session, "ExcelExportDocumentPlugIn");
            DocumentPlugIn(session, "ExcelExportAdminDocumentPlugIn");

            // The add-in's entries sit under one root in the Action menu: the export first, the
            // configuration last.
            var root = UI.ContextMenu.GetRootDocumentContextMenu(session.Document.ContextMenus.Item(DocumentContextMenuType.Action));
            var items = root.MenuItems.OfType<MenuItem>().ToList();
            Assert.Equal("Excel-Export", items.First().Text);
            Assert.Equal("Configuration", items.Last().Text);
            items.Last().PerformClick();
            // Configuration opens all three definitions, the inactive one included.
            Assert.Contains("shows FIDs: 1, 2, 3", output.ToString());
            // The export window holds the WPF progress dialog, which Mono does not load.
            Assert.Throws<TypeLoadException>(() => items.First().PerformClick());
        }

        [Fact]
        public void DataModelUpdateCreatesTheTableAndReportsTheMissingFormsFile()
        {
            // Only WA_PIPE exists, so the update has to create OI_EXPORT_EXCEL itself.
            var session = OpenHost("CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, GEOM LINE, NAME TEXT);");
            var update = new DocumentStructure(session.Document.Connection);

            new DataModelUpdatePlugIn().Update(update);

            Assert.True(session.Document.Connection.ExistsTable("OI_EXPORT_EXCEL"));
            // The table exists and at least one message has the Error key, so that error does not
            // undo the table creation.
            Assert.Contains(update.Messages, m => m.Key == UpdateMessageType.Error);
        }
    }
}
