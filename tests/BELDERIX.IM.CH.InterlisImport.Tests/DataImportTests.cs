/*
 * Follows the INTERLIS 1 data import through the objects beneath the wizard pages. An ILI model
 * and a TBM mapping are parsed, the intermediate document's classes are created from them, and an
 * ITF file is streamed through chains of record handlers into a feature creator and on to bulk
 * inserters. ParseInto is the shared driver: it connects the ITF parser's events to the head of a
 * chain, then waits for the chain and disposes it, so each chain a test builds goes through it
 * once. Other tests check the plug-in's menus and commands on final and intermediate documents,
 * and the TB2TB move of an import project's features between two documents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Antlr.Runtime;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Update.Xml;
using BELDERIX.IM.CH.InterlisImport.Data.Wizard;
using BELDERIX.IM.CH.InterlisImport.FeatureCreator;
using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.ITF;
using BELDERIX.IM.CH.InterlisImport.Mapper;
using BELDERIX.IM.CH.InterlisImport.Structure;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.InterlisImport.Tests
{
    /// <summary>
    /// The data import wizard (WPF, which does not run here) followed through the code beneath its
    /// pages, on an intermediate document made as the structure import makes it.
    /// </summary>
    public class DataImportTests : IDisposable
    {
        /// <summary>
        /// The LKoord range of 480000 to 840000 in x and 70000 to 300000 in y covers every
        /// coordinate in Itf. Art and Typ are enumerations of two values each.
        /// </summary>
        private const string Ili =
@"TRANSFER Test;
MODEL Punkte
  DOMAIN
    LKoord = COORD2 480000.000 70000.000 840000.000 300000.000;
  TOPIC Festpunkte =
    TABLE Punkt =
      Nummer: TEXT*12;
      Art: (Grenzpunkt, Hoehenfix);
      Lage: LKoord;
    NO IDENT
    END Punkt;
    TABLE Flaeche =
      Typ: (Wald, Wiese);
      Form: SURFACE WITH (STRAIGHTS) VERTEX LKoord WITHOUT OVERLAPS > 0.05;
    NO IDENT
    END Flaeche;
  END Festpunkte.
END Punkte.
FORMAT FREE;
CODE
  BLANK = DEFAULT, UNDEFINED = DEFAULT, CONTINUE = DEFAULT;
  TID = ANY;
END.
";

        /// <summary>
        /// Each topic, table and attribute is mapped to an intermediate name. Both geometry
        /// attributes, Lage and Form, map to GEOM, which the import test later reads as WKT.
        /// </summary>
        private const string Tbm =
@"SOURCE 'Punkte'
TARGET UNKNOWN

TOPIC 'Festpunkte' -> 'FP'
  TABLE 'Punkt' -> 'FP_PUNKT'
    ATTRIBUTE 'Nummer' -> 'NUMMER'
    ATTRIBUTE 'Art' -> 'ART'
    ATTRIBUTE 'Lage' -> 'GEOM'
  END TABLE
  TABLE 'Flaeche' -> 'FP_FLAECHE'
    ATTRIBUTE 'Typ' -> 'TYP'
    ATTRIBUTE 'Form' -> 'GEOM'
  END TABLE
END TOPIC
";

        /// <summary>
        /// Points 3 and 4 carry the word Hoehenfix and the code 7 where Art expects 0 or 1, so they
        /// are the two rejected records. The surface geometry comes from the line table
        /// Flaeche_Form, whose objects 20 and 21 refer to surfaces 10 and 11. Ring 21 runs from
        /// 601000 200000 to 601100 200100 and later from 601100 200000 to 601000 200100, so the two
        /// diagonals cross at 601050 200050.
        /// </summary>
        private const string Itf =
@"SCNT
Festpunkte der Gemeinde
////
MTID Test
MODL Punkte
TOPI Festpunkte
TABL Punkt
OBJE 1 P1 0 600000.000 200000.000
OBJE 2 P2 1 600010.000 200020.000
OBJE 3 P3 Hoehenfix 600020.000 200040.000
OBJE 4 P4 7 600030.000 200060.000
ETAB
TABL Flaeche
OBJE 10 0
OBJE 11 1
ETAB
TABL Flaeche_Form
OBJE 20 10
STPT 600000.000 200000.000
LIPT 600100.000 200000.000
LIPT 600100.000 200100.000
LIPT 600000.000 200100.000
LIPT 600000.000 200000.000
ELIN
OBJE 21 11
STPT 601000.000 200000.000
LIPT 601100.000 200100.000
LIPT 601100.000 200000.000
LIPT 601000.000 200100.000
LIPT 601000.000 200000.000
ELIN
ETAB
ETOP
EMOD
ENDE
";

        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// Each test gets its own folder for its ITF file and the TB2TB test's second database.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "047-" + Path.GetRandomFileName());

        public DataImportTests()
        {
            session = new HostSession(output);
            // Started first: the part's plug-ins are not started (their licence checks stay untouched).
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(ImportInterlisPlugIn).Assembly.Location });
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            session.Stop();
            Directory.Delete(folder, true);
        }

        private TBConnection Connection => session.Document.Connection;

        /// <summary>The intermediate document as the structure import leaves it: the ILI tables, the model's classes (with IMPORT_ID), the .ili/.tbm stored.</summary>
        private void MakeIntermediateDocument(string tbm = Tbm)
        {
            // Document.sql is run only here, so the document holds no import tables until a test
            // calls this method.
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                // The rows IndexDisabler writes keep the invalid geometry.
                command.CommandText = sql.ReadToEnd() + "ALTER TABLE ILI_IMPORT_ERRORS ADD COLUMN GEOM TEXT;";
                command.ExecuteNonQuery();
            }
            // The class names come from the mapping. FP_PUNKT comes from Tbm, while the
            // default-mapping test gets Punkt.
            var structure = ParseIli(Ili).CreateTopobaseStructure(Mapping.Load(new StringReader(tbm)));
            foreach (FeatureClassNode featureClass in structure.GetAllFeatureClassNodes())
            {
                // A nullable integer IMPORT_ID is added to each feature class before the update
                // runs. ImportIdSetter fills it with the project's FID, and the import test checks
                // that value.
                var importId = new TableAttributeNode { Name = "IMPORT_ID", Nullable = true, Type = DataType.Integer, Precision = 10, Scale = 0 };
                importId.Caption.Text = importId.Name;
                featureClass.Attributes.Add(importId);
            }
            var graph = new VersionGraph { DataModelCode = CreateStructurePlugIn.DataModelCode };
            graph.UpdateVersions.Add(structure);
            // Running the graph on this connection creates the classes. The message callback
            // discards every update message.
            new UpdatePlugInHandler(Connection, null).RunUpdates(graph, null, new DummyStatusDisplay(), (text, type) => { });
            // The import test reads these back with FindFiles(...).Single(), so exactly one file
            // of each type may be stored.
            TableFileStorageStream.WriteFile(Connection, "Punkte.ili", FileType.InterlisStructure, Ili, true);
            TableFileStorageStream.WriteFile(Connection, "Punkte.tbm", FileType.TopobaseMapping, tbm, true);
        }

        /// <summary>As CreateItfParser and the page's handlers: the ITF's records into the chain, which is then completed and disposed.</summary>
        private static void ParseInto(InterlisDataImportDataObject dataObject, IRecordHandler recordHandler, List<string> errors)
        {
            using (var itf = new BufferedStream(dataObject.InterlisFile.OpenRead(), 4096))
            {
                // The lexer reads the ITF through the encoding declared by the parsed model, so
                // the model must be set on the data object before parsing.
                var parser = new ITFParser(new LazyTokenStream(new ITFLexer(dataObject.InterlisStructure.Encoding.GetTranslatingCharStreamForITF(itf)), 1))
                {
                    ILITransfer = dataObject.InterlisStructure
                };
                // The records and table ends go to the head of the chain. Attribute failures
                // become "line: message" strings in errors.
                parser.RecordFound += (s, e) => recordHandler.HandleRecord(e.Record);
                parser.TableFinished += (s, e) => recordHandler.TableFinished(e.Table);
                parser.AttributeParsingFailed += (s, e) => errors.Add(e.Line + ": " + e.Message);
                // The transfer description must be parsed before the data, and the test requires
                // parseDaten to return false.
                parser.parseTransferDescription();
                Assert.False(parser.parseDaten());
            }
            // The wait comes before Dispose and before any assertion reads the database, because a
            // ThreadSwitchRecordHandler moves the work to another thread.
            recordHandler.WaitForCompletion();
            recordHandler.Dispose();
        }

        private static ILI.Transfer ParseIli(string ili) =>
            new ILIParser(new LazyTokenStream(new ILILexer(new ANTLRStringStream(ili)), 1)).transfer();

        [Fact]
        public void TheItfFileIsImportedIntoTheIntermediateDocument()
        {
            MakeIntermediateDocument();
            var file = new FileInfo(Path.Combine(folder, "punkte.itf"));
            File.WriteAllText(file.FullName, Itf);

            // The wizard's pages: ITF2Intermediate sets the flags, this document is the intermediate one,
            // SpecifyImportFilePage takes the stored .ili and .tbm of the ITF's model.
            var dataObject = new InterlisDataImportDataObject(session.Document)
            {
                PerformImportIntoIntermediateDocument = true,
                PerformTB2TB = false,
                IntermediateDocument = session.Document,
                InterlisFile = file,
                NewImportProjectName = "Gemeinde C",
            };
            // The model and mapping are taken from the files MakeIntermediateDocument stored, not
            // from the constants.
            dataObject.InterlisStructure = ParseIli(TableFileStorageStream.ReadFile(TableFileStorageStream.FindFiles(Connection, FileType.InterlisStructure).Single()));
            dataObject.Mapping = Mapping.Load(new StringReader(TableFileStorageStream.ReadFile(TableFileStorageStream.FindFiles(Connection, FileType.TopobaseMapping).Single())));

            // ImportDataPage.PerformAutomaticTask: the project's settings stored, then the ITF validated and
            // imported (CreateItfParser).
            dataObject.StoreImportProjectSettings();
            // Both the validation run and the import run collect their messages here. The list is
            // cleared between them so each count is checked on its own.
            var errors = new List<string>();

            // PerformValidation (ValidateImportFile is on): BuildValidationChain writes nothing, on another thread.
            var validationCreator = new FeatureCreator.FeatureCreator(Connection, dataObject.InterlisStructure, dataObject.Mapping, new TidFidResolver(),
                new FeatureOrderEnforcer(new AreaAndLengthCalculator(Connection, new NullFeatureHandler())));
            // The validation chain uses DummyFidGetter and NullFeatureHandler. It must report the
            // same two records but leave FP_PUNKT empty.
            validationCreator.ErrorOccurred += (s, e) => errors.Add(e.Message);
            ParseInto(dataObject, new ThreadSwitchRecordHandler(new FilterRecordHandler(dataObject.Filter,
                new GeometryResolver(new TableReferenceResolver(new DummyFidGetter(true) { AutoReserveAmount = 50 }, new TidFidResolver(), validationCreator)))), errors);
            Assert.Equal(2, errors.Count);
            Assert.Equal(0, Connection.FeatureClasses["FP_PUNKT"].GetFeatureCount());

            // PerformImportIntoIntermediateDocument: BuildImportProcessingChain.
            errors.Clear();
            var fidGetter = FidGetter.Create(Connection);
            fidGetter.AutoReserveAmount = 50;
            var tidFidResolver = new TidFidResolver();
            // The project's FID is read here, so StoreImportProjectSettings has to run before this
            // chain is built. ImportIdSetter stamps that FID on each feature, and IndexDisabler
            // passes the features to the direct-loading inserter.
            IFeatureHandler featureHandler = new ImportIdSetter(dataObject.ImportProject.FID, new IndexDisabler(BulkInserter.Create(Connection, BulkInserter.InsertMethod.DirectLoading)));
            // The same TidFidResolver goes to TableReferenceResolver and to FeatureCreator, so
            // TIDs seen while resolving references also reach the creator.
            var featureCreator = new FeatureCreator.FeatureCreator(Connection, dataObject.InterlisStructure, dataObject.Mapping, tidFidResolver,
                new FeatureOrderEnforcer(new AreaAndLengthCalculator(Connection, featureHandler)));
            featureCreator.ErrorOccurred += (s, e) => errors.Add(e.Message);
            // This chain has no ThreadSwitchRecordHandler, so it runs on the parser's thread.
            ParseInto(dataObject, new FilterRecordHandler(dataObject.Filter, new GeometryResolver(new TableReferenceResolver(fidGetter, tidFidResolver, featureCreator))), errors);

            var project = API.IliImport.Get(Connection).Single(p => p.Name == "Gemeinde C");
            var points = Connection.FeatureClasses["FP_PUNKT"].GetFeatures().OrderBy(f => f.Attributes["NUMMER"].ValueString).ToList();
            // Only P1 and P2 arrive, with ART 0 and 1. P3 (a word) and P4 (code 7) are rejected.
            Assert.Equal(new[] { "P1", "P2" }, points.Select(p => p.Attributes["NUMMER"].ValueString));
            Assert.Equal(new long[] { 0, 1 }, points.Select(p => p.Attributes["ART"].ValueLong));
            Assert.All(points, p => Assert.Equal(project.FID, p.Attributes["IMPORT_ID"].ValueLong));
            // P2's point must keep its ITF coordinates 600010.000 200020.000.
            var location = (Autodesk.Map.IM.Graphic.Point)points[1].Geometry;
            Assert.Equal(600010.0, location.X);
            Assert.Equal(200020.0, location.Y);
            // The points whose enumeration value is no code (a word, a code the enumeration lacks) are skipped and reported.
            Assert.Equal(2, errors.Count);
            // The surfaces get their rings from the line table; the self-intersecting one is moved to
            // ILI_IMPORT_ERRORS when the spatial index is built again.
            var surfaces = Connection.FeatureClasses["FP_FLAECHE"].GetFeatures().OrderBy(f => f.Attributes["TYP"].ValueLong).ToList();
            // Ordered by TYP, surface 10 (TYP 0) comes first, and its closed square ring becomes
            // its polygon.
            Assert.Equal("POLYGON ((600000 200000, 600100 200000, 600100 200100, 600000 200100, 600000 200000))", surfaces[0].Attributes["GEOM"].ValueString);
            // Surface 11's self-intersecting ring leaves GEOM NULL. Its single error row points to
            // this feature's FID and names Self-intersection.
            Assert.True(surfaces[1].Attributes["GEOM"].IsDBNull);
            var error = project.GetIliImportErrorss().Single();
            Assert.Equal(surfaces[1].FID, error.AttrFID);
            Assert.Equal("Self-intersection", error.InvalidGeometryError);
        }

        [Fact]
        public void ASurfaceWhoseLinesRunInBothDirectionsGetsItsRing()
        {
            // FeatureCreator's step for a surface of four line objects, two of them digitized against the ring.
            ITF.LineSequence Line(double x1, double y1, double x2, double y2)
            {
                // Each helper line is a LineSequence with one start point and one straight
                // segment.
                var line = new ITF.LineSequence(new[] { x1, y1 });
                line.AddSegment(new StraightSegment(new[] { x2, y2 }));
                return line;
            }
            // The edges form the square 0 0 to 10 10. The second and fourth edges run against the
            // ring, from 10 10 to 10 0 and from 0 0 to 0 10.
            var lines = new[] { Line(0, 0, 10, 0), Line(10, 10, 10, 0), Line(10, 10, 0, 10), Line(0, 0, 0, 10) };

            // The builder must reverse those two edges to join the four into one closed ring.
            var polygon = new GeometryCreator(Autodesk.Map.IM.PlaneGeometry.Tolerance.Create(0.001), 2).BuildPolygon(lines);

            // The ring must start at 0 0 and run counter-clockwise. If the builder returns null,
            // the ?. turns this into a failed comparison with null.
            Assert.Equal("POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0))", polygon?.ToWkt());
        }

        [Fact]
        public void WithTheStructureWizardsDefaultMappingThePointsGetTheirGeometry()
        {
            // CreateMappingFilePage's default mapping; the structure step creates the classes from it.
            var transfer = ParseIli(Ili);
            var baseStructure = VersionGraph.Load(new MemoryStream(Properties.Resources.ImportBaseStructure));
            // The default mapping is built from the model and hints taken from the first update
            // version of the embedded base structure. It is then stored as TBM text, so the
            // classes and the stored mapping agree.
            MakeIntermediateDocument(new MappingCreator(transfer, new IliStructureMappingHints(session.Document, transfer, baseStructure.UpdateVersions[0])).CreateDefaultMapping().ToTBM().ToString());
            var file = new FileInfo(Path.Combine(folder, "punkte.itf"));
            File.WriteAllText(file.FullName, Itf);
            // No import flags, filter or project are set; only the file and the model are given.
            var dataObject = new InterlisDataImportDataObject(session.Document) { InterlisFile = file, InterlisStructure = transfer };
            dataObject.Mapping = Mapping.Load(new StringReader(TableFileStorageStream.ReadFile(TableFileStorageStream.FindFiles(Connection, FileType.TopobaseMapping).Single())));

            var warnings = new List<string>();
            var tidFidResolver = new TidFidResolver();
            // This chain has no filter, no thread switch and no ImportIdSetter. Features go
            // straight to a direct-loading inserter.
            var featureCreator = new FeatureCreator.FeatureCreator(Connection, transfer, dataObject.Mapping, tidFidResolver,
                new FeatureOrderEnforcer(new AreaAndLengthCalculator(Connection, BulkInserter.Create(Connection, BulkInserter.InsertMethod.DirectLoading))));
            featureCreator.WarningOccurred += (s, e) => warnings.Add(e.Message);
            // Attribute failures go to a list that is never read, because this test checks only
            // warnings.
            ParseInto(dataObject, new GeometryResolver(new TableReferenceResolver(FidGetter.Create(Connection), tidFidResolver, featureCreator)), new List<string>());

            // No warning may occur, so every point attribute of the default mapping has to
            // resolve.
            Assert.Empty(warnings);
            // With the default mapping, the class and attribute keep the model's names, Punkt and
            // Nummer.
            var location = (Autodesk.Map.IM.Graphic.Point)Connection.FeatureClasses["Punkt"].GetFeatures().Single(f => f.Attributes["Nummer"].ValueString == "P2").Geometry;
            Assert.Equal(600010.0, location.X);
            Assert.Equal(200020.0, location.Y);
        }

        [Fact]
        public void TheFinalDocumentGetsTheMenuItemsAndCommandsOfBothImportWizards()
        {
            // The plug-in as the host attaches it to a (final) document, past its licence check.
            _ = session.CommandRegistry;
            // The plug-in is attached to this document with no TB_DATAMODEL row, which the test
            // treats as the final document.
            var plugIn = new ImportInterlisPlugIn { Document = session.Document };
            plugIn.OnLoad(session.Document, EventArgs.Empty);
            session.DocumentPlugIns.Add(plugIn);

            session.Execute("DOCMENU Document");

            // The wizards themselves are WPF windows, which do not run here.
            Assert.Contains("Menu Document: Import, Import/Itf2 Final Wizard Menu Text, Import/Intermediate2 Final Wizard Menu Text", output.ToString());
            // All four commands must be registered while the document is open, and session.Stop
            // must remove them.
            Assert.All(new[] { "TBIMPORTINTERLISDATA", "TBCOMPLETEIMPORTINTERLISDATA", "AC_IMPORTINTERLISDATA", "AC_IMPORTINTERLISDATA_COMPLETE" },
                command => Assert.True(session.CommandRegistry.Contains(command)));
            session.Stop();
            Assert.False(session.CommandRegistry.Contains("AC_IMPORTINTERLISDATA"));
        }

        [Fact]
        public void AnIntermediateDocumentGetsOnlyTheImportIntoItself()
        {
            // An intermediate document: the import structure's data model code at the version the structure wizard leaves.
            using (var command = Connection.Database.CreateCommand())
            {
                // This TB_DATAMODEL row is what distinguishes this document from the final one in
                // TheFinalDocumentGetsTheMenuItemsAndCommandsOfBothImportWizards.
                command.CommandText = "CREATE TABLE TB_DATAMODEL (COMPANY INTEGER, CODE INTEGER, SUBCODE INTEGER, VERSION TEXT); INSERT INTO TB_DATAMODEL VALUES (2, 17, 1, '1.0.2');";
                command.ExecuteNonQuery();
            }
            _ = session.CommandRegistry;
            var plugIn = new ImportInterlisPlugIn { Document = session.Document };
            plugIn.OnLoad(session.Document, EventArgs.Empty);
            session.DocumentPlugIns.Add(plugIn);

            session.Execute("DOCMENU Document");

            // The trailing NewLine requires the intermediate entry to close the menu line, so no
            // final-wizard entry may follow it.
            Assert.Contains("Menu Document: Import, Import/Itf2 Intermediate Wizard Menu Text" + Environment.NewLine, output.ToString());
            Assert.True(session.CommandRegistry.Contains("AC_IMPORTINTERLISDATA"));
            Assert.False(session.CommandRegistry.Contains("TBIMPORTINTERLISDATA"));
        }

        [Fact]
        public void Tb2TbMovesTheImportProjectsFeaturesIntoTheFinalDocument()
        {
            // The intermediate document is a separate SQLite file in the test's folder, disposed
            // at the end of the test.
            var intermediate = new TBConnection(Path.Combine(folder, "intermediate.sqlite"));
            using (var command = intermediate.Database.CreateCommand())
            {
                // The intermediate gets the import tables and FP_PUNKT. P1 and P2 belong to import
                // 1, and Q1 belongs to import 2.
                command.CommandText = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")).ReadToEnd() +
                    "CREATE TABLE FP_PUNKT (FID INTEGER PRIMARY KEY, NUMMER TEXT, GEOM TEXT, IMPORT_ID INTEGER);" +
                    "INSERT INTO FP_PUNKT VALUES (5, 'P1', 'POINT (600000 200000)', 1), (6, 'P2', 'POINT (600010 200020)', 1), (7, 'Q1', 'POINT (1 2)', 2);";
                command.ExecuteNonQuery();
            }
            using (var command = Connection.Database.CreateCommand())
            {
                // The final document gets the target class PUNKT and one migration configuration,
                // Festpunkte. Its WHERE clause holds the {IMPORT_ID} placeholder.
                command.CommandText = "CREATE TABLE PUNKT (FID INTEGER PRIMARY KEY, NUMMER TEXT, GEOM TEXT);" +
                    "CREATE TABLE TB_MIGRATION (CONFIG_NAME TEXT, SOURCE_CLASS TEXT, TARGET_CLASS TEXT, WHERE_CLAUSE TEXT);" +
                    "INSERT INTO TB_MIGRATION VALUES ('Festpunkte', 'FP_PUNKT', 'PUNKT', 'IMPORT_ID = {IMPORT_ID}');";
                command.ExecuteNonQuery();
            }
            // Intermediate2Final: the intermediate document and its project chosen, then SelectJobPage's configuration.
            var dataObject = new InterlisDataImportDataObject(session.Document)
            {
                PerformImportIntoIntermediateDocument = false,
                PerformTB2TB = true,
                IntermediateDocument = new Autodesk.Map.IM.Forms.Document(null, intermediate),
            };
            // Project 1 is chosen, and the data object must offer exactly one TB2TB configuration,
            // which must not be empty.
            dataObject.ImportProject = API.IliImport.Get(intermediate, 1);
            dataObject.SelectedTb2TbConfiguration = dataObject.Tb2TbConfigurations.Single();
            Assert.False(new Autodesk.Map.IM.OracleDataImport.MigrationManager(dataObject.Document, intermediate).IsConfigEmpty(dataObject.SelectedTb2TbConfiguration));

            // ImportDataPage.PerformTB2TB into a final document that holds data: through an API inserter.
            var manager = new Autodesk.Map.IM.OracleDataImport.MigrationManager(dataObject.Document, dataObject.IntermediateDocumentConnection);
            var list = new List<string>();
            manager.UpdateList += (s, e) => list.Add(e.Value);
            // The placeholder becomes the project's FID written with the invariant culture. The
            // assertions then expect P1 and P2 (IMPORT_ID 1) to move and Q1 (IMPORT_ID 2) to stay.
            manager.SetParameter("{IMPORT_ID}", dataObject.ImportProject.FID.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // The API inserter is disposed after Run. The test requires Run to return false.
            using (var featureHandler = BulkInserter.Create(Connection, BulkInserter.InsertMethod.Api))
            {
                manager.SetFeatureHandler(featureHandler, Connection.FeatureClasses);
                Assert.False(manager.Run(manager.ConfigItems.GetItemByName(dataObject.SelectedTb2TbConfiguration.Name), false));
            }

            var moved = Connection.FeatureClasses["PUNKT"].GetFeatures().OrderBy(f => f.FID).ToList();
            Assert.Equal(new[] { "P1", "P2" }, moved.Select(f => f.Attributes["NUMMER"].ValueString));
            // The geometry must arrive as the same WKT it had in FP_PUNKT.
            Assert.Equal("POINT (600010 200020)", moved[1].Attributes["GEOM"].ValueString);
            // The single progress message must read "2 <PUNKT>", which matches the two moved rows.
            Assert.Equal(new[] { "2 <PUNKT>" }, list);
            intermediate.Dispose();
        }
    }
}
