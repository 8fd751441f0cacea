/*
 * Runs the DWG export end to end on a SQLite document whose feature classes come straight from the
 * Rows script: pipes as lines, valves as points, a zone polygon and a label. Each test writes a
 * configuration with Choose, which feeds its path to the start window's file dialog. It then calls
 * Export, which repeats the drawing preparation and conversion and returns the log text. Results
 * are checked by reading the active drawing's model space, its symbol tables and the map project's
 * object data tables. The constructor prepares the document, a template file and the default
 * multiline style before every test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Gis.Map;
using Belderix.Host;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.DWG.Export.Common.Config;
using BELDERIX.IM.DWG.Export.Common.ConvertRules;
using BELDERIX.IM.DWG.Export.PlugIn.Controller;
using BELDERIX.IM.DWG.Export.PlugIn.Helper;
using BELDERIX.IM.DWG.Export.PlugIn.Logging;
using BELDERIX.IM.DWG.Export.PlugIn.ViewModel;
using Mono.Data.Sqlite;
using Xunit;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BELDERIX.IM.DWG.Export.PlugIn.Tests
{
    /// <summary>
    /// The export as GB_MAPTODWG and the document's menu item run it: the start window's model reads the
    /// configuration chosen in the file dialog, then the controller's steps (default layer, styles from the
    /// template drawing, the classes' features, object data) run with a command-line progress in place of
    /// the WPF progress window, which Mono cannot show.
    /// </summary>
    public class DwgExportTests
    {
        /// <summary>
        /// The TB_JOB rows provide jobs 1, 7 and 8 for the job selection test. DX_PIPE's
        /// FID_MATERIAL references DX_MATERIAL_TBD, so object data holds both the key 2 and its
        /// text Guss. Valve 6 has a NULL orientation, and the label keeps its text, orientation and
        /// alignments in columns of its own.
        /// </summary>
        private const string Rows =
            "CREATE TABLE TB_JOB (ID INTEGER PRIMARY KEY, NAME TEXT, COMMENTARY TEXT);" +
            "INSERT INTO TB_JOB VALUES (1, 'Live', NULL), (7, 'Mutation 7', NULL), (8, 'Mutation 8', NULL);" +
            "CREATE TABLE DX_MATERIAL_TBD (ID INTEGER PRIMARY KEY, VALUE TEXT);" +
            "INSERT INTO DX_MATERIAL_TBD VALUES (1, 'PE'), (2, 'Guss');" +
            "CREATE TABLE DX_PIPE (FID INTEGER PRIMARY KEY, GEOM LINE, NAME VARCHAR(20), FID_MATERIAL INTEGER REFERENCES DX_MATERIAL_TBD(ID));" +
            "INSERT INTO DX_PIPE VALUES (1, 'LINESTRING (0 0, 10 0, 10 5)', 'Haupt', 2);" +
            "CREATE TABLE DX_VALVE (FID INTEGER PRIMARY KEY, GEOM POINT, ORIENTATION NUMBER(10,2));" +
            "INSERT INTO DX_VALVE VALUES (5, 'POINT (10 0)', 0), (6, 'POINT (20 0)', NULL);" +
            "CREATE TABLE DX_ZONE (FID INTEGER PRIMARY KEY, GEOM POLYGON);" +
            "INSERT INTO DX_ZONE VALUES (7, 'POLYGON ((0 0, 30 0, 30 20, 0 20, 0 0))');" +
            "CREATE TABLE DX_LABEL (FID INTEGER PRIMARY KEY, GEOM TEXT, LABEL_TEXT VARCHAR(20), ORIENTATION NUMBER(10,2), HORIZONTAL_ALIGNMENT VARCHAR(10), VERTICAL_ALIGNMENT VARCHAR(10));" +
            "INSERT INTO DX_LABEL VALUES (8, 'POINT (2 2)', 'Zone 1', 50, 'Left', 'Bottom');";

        private readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Each test instance gets a fresh folder for the document and the template, so tests do
        /// not see each other's files.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h064_" + Path.GetRandomFileName())).FullName;
        private readonly HostSession session;
        private readonly string template;

        public DwgExportTests()
        {
            // The tables are created and filled through a plain SQLite connection before the
            // session starts on the same file.
            var file = Path.Combine(folder, "doc.sqlite");
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var command = new SqliteCommand(Rows, database))
            {
                database.Open();
                command.ExecuteNonQuery();
            }
            session = new HostSession(output);
            session.Start(file);
            session.LoadAssemblies(new[] { typeof(DwgExportPlugIn).Assembly.Location });
            // The stand-in's drawing files list their table records (see Database.ReadDwgFile).
            template = Path.Combine(folder, "plan.dwt");
            // The template names a VALVE block, a TAGGED block with an attribute definition, a
            // DASHED linetype and a Label text style, which are the names the rules below ask for.
            File.WriteAllLines(template, new[] { "BLOCK VALVE", "BLOCK TAGGED ATTDEF", "LINETYPE DASHED __ __ __", "TEXTSTYLE Label arial.ttf" });
            // The drawing holds the default multiline style already.
            using (var tr = Db.TransactionManager.StartTransaction())
            {
                ((DBDictionary)tr.GetObject(Db.MLStyleDictionaryId, OpenMode.ForWrite)).SetAt("NORLAVANStandardMultiline", new MlineStyle { Name = "NORLAVANStandardMultiline" });
                tr.Commit();
            }
        }

        /// <summary>
        /// Looked up again on each use, so it always refers to the currently active document's
        /// database.
        /// </summary>
        private static Database Db => AcApplication.DocumentManager.MdiActiveDocument.Database;

        /// <summary>
        /// Styles and filter left out stay null, so each rule names only what its test needs.
        /// </summary>
        private static FeatureClassRule Rule(string name, string objectStyle = null, string lineStyle = null, string hatchStyle = null, string where = null) =>
            new FeatureClassRule { FeatureClassName = name, ObjectStyle = objectStyle, LineStyle = lineStyle, HatchStyle = hatchStyle, WhereClause = where };

        /// <summary>
        /// The given rules are copied into a new list for the layer.
        /// </summary>
        private static LayerRule Layer(string name, short? color, bool? locked, params FeatureClassRule[] rules) =>
            new LayerRule { LayerName = name, LayerColor = color, IsLocked = locked, FeatureClassRules = rules.ToList() };

        /// <summary>Writes the configuration as 063 does and picks it in the start window's file dialog.</summary>
        private StartExportModel Choose(string templatePath, params LayerRule[] layers)
        {
            var name = Path.GetRandomFileName() + ".json";
            // The file goes into the folder the host's file dialog opens in. It is deleted once
            // read, and the export then works only from the model's RuleController.
            var file = Path.Combine(Path.GetTempPath(), "BelderixHostDialogs", name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Assert.True(new ConvertRuleController().WriteConfiguration(file, new ExportConvertRule { Name = "Wasser", ConfigVersion = "2", TemplatePath = templatePath, LayerRules = layers.ToList() }));
            var model = new StartExportModel(session.Document.Connection);
            // As the host does before a command: answers left over by earlier runs are dropped.
            Editor.Answers.Clear();
            Editor.Answers.Enqueue(file);
            using (new DialogAnswerer(output))
            {
                // OpenAndReadConfigFile shows the file dialog, which takes the queued path, and
                // loads that file into the model.
                model.OpenAndReadConfigFile();
            }
            File.Delete(file);
            return model;
        }

        /// <summary>The export's steps as DwgExportController.RunExport takes them; answers the log's text.</summary>
        private string Export(StartExportModel model, out bool errors, out bool warnings)
        {
            string path;
            // Path and error flags are taken inside the using block. The log file is read only
            // after the logger has been disposed.
            using (var logger = new Logger(session.Document))
            {
                // IncludeObjectData follows the model's WriteWithObjectData, which tests switch
                // off when they only check geometry.
                var helper = new ExportDataHelper(session.Document.Connection, logger) { IncludeObjectData = model.WriteWithObjectData, ProgressData = new ProgressDataCommandLine(false) };
                var creator = new DwgObjectCreator(session.Document.Connection);
                // PrepairDrawing runs before ConvertObjects: it creates the default layer and
                // loads the template's styles. The .dwg template test shows that a failure here
                // leaves model space empty.
                creator.PrepairDrawing(helper);
                creator.ConvertObjects(model.RuleController, helper);
                (path, errors, warnings) = (logger.Path, logger.HasErrors(), logger.HasWarnings());
            }
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Opens every model space entity for reading in one transaction and returns them as a
        /// list.
        /// </summary>
        private static List<Entity> ModelSpace()
        {
            using (var tr = Db.TransactionManager.StartTransaction())
            {
                var blockTable = (BlockTable)tr.GetObject(Db.BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                return modelSpace.Cast<ObjectId>().Select(id => (Entity)tr.GetObject(id, OpenMode.ForRead)).ToList();
            }
        }

        private static T Open<T>(ObjectId id) where T : DBObject
        {
            using (var tr = Db.TransactionManager.StartTransaction())
            {
                return (T)tr.GetObject(id, OpenMode.ForRead);
            }
        }

        [Fact]
        public void ExportDrawsEachClassOnItsLayerWithTheTemplatesStylesAndWritesObjectData()
        {
            // Pipes go on LEITUNGEN with colour 5 and the layer locked. Valves, the zone and the
            // label share OBJEKTE, which has no colour set.
            var model = Choose(template,
                Layer("LEITUNGEN", 5, true, Rule("DX_PIPE", lineStyle: "DASHED")),
                Layer("OBJEKTE", null, false, Rule("DX_VALVE", objectStyle: "VALVE"), Rule("DX_ZONE", hatchStyle: "ANSI31"), Rule("DX_LABEL", objectStyle: "Label")));
            Assert.True(model.EnabledExecuteButton);
            Assert.Equal(("Wasser", "Configuration has been loaded"), (model.ConfigName, model.Message));

            var log = Export(model, out var errors, out var warnings);

            Assert.False(errors || warnings, log);
            // Both valves count as exported, including the one with a NULL orientation.
            Assert.Contains("Layer OBJEKTE, feature class DX_VALVE: 2 of 2 objects exported", log);
            var entities = ModelSpace();
            var pipe = entities.OfType<Polyline>().Single(p => p.Layer == "LEITUNGEN");
            // The three points of the pipe's LINESTRING become three polyline vertices.
            Assert.Equal((3, "DASHED"), (pipe.NumberOfVertices, Open<LinetypeTableRecord>(pipe.LinetypeId).Name));
            var pipes = Open<LayerTableRecord>(pipe.LayerId);
            Assert.Equal(((short)5, true), (pipes.Color.ColorIndex, pipes.IsLocked));
            var valves = entities.OfType<BlockReference>().ToList();
            Assert.Equal(new[] { "VALVE", "VALVE" }, valves.Select(v => Open<BlockTableRecord>(v.BlockTableRecord).Name));
            // Valve 5's orientation 0 gives a rotation of π/2, while valve 6's NULL gives 0. Both
            // are rounded to nine places so the doubles compare equal.
            Assert.Equal(new[] { System.Math.Round(System.Math.PI / 2, 9), 0.0 }, valves.Select(v => System.Math.Round(v.Rotation, 9)));
            var zone = entities.OfType<Hatch>().Single();
            Assert.Equal("ANSI31", zone.PatternName);
            // The zone's hatch has a single loop whose boundary is a closed polyline.
            Assert.True(Open<Polyline>(zone.Loops.Single().Boundary.Single()).Closed);
            var label = entities.OfType<MText>().Single();
            Assert.Equal(("Zone 1", "Label", "OBJEKTE"), (label.Contents, Open<TextStyleTableRecord>(label.TextStyleId).Name, label.Layer));
            // The label's orientation 50 becomes π/4, that is 50 × π / 200, so this angle is taken
            // on a circle of 400 units.
            Assert.Equal(System.Math.PI / 4, label.Rotation, 9);

            var table = HostMapApplicationServices.Application.ActiveProject.ODTables["DX_PIPE"];
            // The object data table is named after the class. Besides FID, FID_MATERIAL and NAME
            // it holds FID_MATERIAL_V with the looked-up material text, so the pipe's record reads
            // 1, 2, Guss, Haupt.
            Assert.Equal(new[] { "FID", "FID_MATERIAL", "FID_MATERIAL_V", "NAME" }, Enumerable.Range(0, table.FieldDefinitions.Count).Select(i => table.FieldDefinitions[i].Name));
            var record = table.GetObjectTableRecords(0, pipe.Id, Autodesk.Gis.Map.Constants.OpenMode.ForRead, false).Cast<Autodesk.Gis.Map.ObjectData.Record>().Single();
            Assert.Equal(new[] { "1", "2", "Guss", "Haupt" }, Enumerable.Range(0, record.Count).Select(i => record[i].StrValue));
        }
        [Fact]
        public void ATemplateThatIsNoDwtStopsTheExportAfterTheDefaultLayer()
        {
            // The copy has the template's exact content, so only the .dwg extension makes the
            // export reject it.
            var dwg = Path.ChangeExtension(template, ".dwg");
            File.Copy(template, dwg);
            var model = Choose(dwg, Layer("LEITUNGEN", 5, true, Rule("DX_PIPE")));
            Assert.True(model.EnabledExecuteButton);

            var log = Export(model, out var errors, out _);

            Assert.True(errors);
            Assert.Contains("Invalid template drawing " + dwg, log);
            Assert.Contains("Error loading object styles", log);
            // Nothing reaches model space, yet the default layer PFGBX was already created before
            // the template check failed.
            Assert.Empty(ModelSpace());
            Assert.Contains("Created default layer PFGBX", log);
            // A .dwt path that does not exist leaves the execute button disabled right after the
            // configuration is read.
            Assert.False(Choose(Path.Combine(folder, "none.dwt")).EnabledExecuteButton);
        }

        [Fact]
        public void MissingClassesFailingFiltersAndBlocksWithAttributesAreLoggedAndTheRestIsExported()
        {
            // Each of the four rules fails in its own way: a missing class, a filter on an unknown
            // column, a filter that matches no zone, and a valve using the TAGGED block. Only
            // valve 6 is left to draw.
            var model = Choose(template, Layer("OBJEKTE", null, null,
                Rule("DX_NOSUCH"), Rule("DX_PIPE", where: "NOSUCHCOLUMN = 1"), Rule("DX_ZONE", where: "FID = 99"), Rule("DX_VALVE", objectStyle: "TAGGED", where: "FID = 6")));
            model.WriteWithObjectData = false;

            var log = Export(model, out var errors, out var warnings);

            // Both errors and warnings are logged, and the export goes on past every failing rule.
            Assert.True(errors && warnings);
            Assert.Contains("Layer OBJEKTE: feature class DX_NOSUCH not found", log);
            Assert.Contains("Layer OBJEKTE, feature class DX_PIPE: cannot load objects", log);
            Assert.Contains("Layer OBJEKTE, feature class DX_ZONE: no features selected", log);
            Assert.Contains("Block TAGGED: blocks with attributes are not supported", log);
            var valve = (BlockReference)ModelSpace().Single();
            // The block with attributes is replaced by the dummy block, so valve 6 is still drawn.
            Assert.Equal("NORLAVANDummyBlock", Open<BlockTableRecord>(valve.BlockTableRecord).Name);
        }

        [Fact]
        public void AMultilineRuleTakesItsStyleFromTheMlnFileOnTheSupportPath()
        {
            // A minimal .mln file giving the style name DOPPEL and the description Doppelleitung,
            // which the test later reads back from the mline's style.
            File.WriteAllLines(Path.Combine(folder, "DOPPEL.mln"), new[] { "0", "MLINESTYLE", "2", "DOPPEL", "70", "0", "3", "Doppelleitung" });
            var files = ((Autodesk.AutoCAD.Interop.AcadApplication)AcApplication.AcadApplication).Preferences.Files;
            // The support path lists a folder that does not exist first, so the lookup has to
            // search past it. The finally block clears the path again for later tests.
            files.SupportPath = Path.Combine(folder, "none") + ";" + folder;
            var rule = Rule("DX_PIPE", lineStyle: "DOPPEL.mln");
            rule.MLineScale = 2;
            var model = Choose(template, Layer("LEITUNGEN", null, null, rule));
            model.WriteWithObjectData = false;
            try
            {
                Export(model, out var errors, out _);

                Assert.False(errors);
                var mline = (Mline)ModelSpace().Single();
                // The pipe's three points become one mline with three vertices, the rule's
                // MLineScale of 2 and the style loaded from the file.
                Assert.Equal((3, 2.0, "Doppelleitung"), (mline.NumberOfVertices, mline.Scale, Open<MlineStyle>(mline.Style).Description));
            }
            finally
            {
                files.SupportPath = string.Empty;
            }
        }

        [Fact]
        public void EachRulesJobIsSelectedForItsClassAndTheUsersJobComesBack()
        {
            var jobs = session.Document.Connection.Jobs;
            // The user's job 8 is selected before the export. The pipes rule asks for job 7, while
            // the zone rule sets no job.
            jobs.SetSelectedJob(8);
            var pipes = Rule("DX_PIPE");
            pipes.JobState = 7;
            var model = Choose(template, Layer("LEITUNGEN", null, null, pipes, Rule("DX_ZONE")));
            model.WriteWithObjectData = false;

            var log = Export(model, out _, out _);

            Assert.Contains("DX_PIPE: job 7 selected", log);
            // Only one log line mentions a selection, so a rule without a job selects none, and
            // job 8 is selected again after the export.
            Assert.Single(log.Split('\n'), l => l.Contains("selected"));
            Assert.Equal(8, jobs.Selected.ID);
        }

        [Fact]
        public void TheDocumentPlugInAddsTheExportUnderTheDwgExportMenu()
        {
            // Adding the document plug-in and listing the map content manager menu shows the
            // export item under the shared DWG Export root.
            session.DocumentPlugIns.Add(new DwgExportDocumentPlugIn { Document = session.Document });

            session.Execute("DOCMENU MapContentManager");

            Assert.Contains("DWG Export/Export map to DWG..", output.ToString());
        }
    }
}
