/*
 * Runs the INTERLIS structure import on a new host document and checks what it leaves in the
 * SQLite database. It checks the installed data model versions, the stored .ili and .tbm files,
 * the created tables and columns, the menu item the plug-in offers and the refusal of the update
 * plug-in. Each test gets its own session and temporary folder from the constructor, and Dispose
 * stops the session and deletes the folder. RunWizard performs the wizard steps in order and is
 * shared by all three tests, while Rows and Columns read results back with plain SQL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Antlr.Runtime;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Update.Xml;
using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.Mapper;
using BELDERIX.IM.CH.InterlisImport.Properties;
using BELDERIX.IM.CH.InterlisImport.Structure;
using BELDERIX.IM.CH.InterlisImport.Structure.Wizard;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.InterlisImport.Tests
{
    /// <summary>
    /// The structure import wizard (menu Data management > "Import structure from ILI") is WPF, which
    /// does not run here: its steps are run through the classes its pages call, in their order, on
    /// the wizard's data object for a new document (SelectInterlisFilePage parses the .ili,
    /// CreateMappingFilePage makes the mapping, SaveMappingFilePage writes the .tbm,
    /// ImportStructurePage creates the base structure, stores the files, creates the model's
    /// structure). The data model update (StructureUpdatePlugIn) is called past its licence check.
    /// </summary>
    public class StructureImportTests : IDisposable
    {
        private const string Model =
@"TRANSFER Test;

MODEL Gemeinde
  DOMAIN
    LKoord = COORD2 480000.000 70000.000 840000.000 300000.000;
    Art = (Gebaeude, Strasse (Haupt, Neben), Wald);

  TOPIC Bodenbedeckung =

    TABLE BoFlaeche =
      Nummer: TEXT*12;
      Typ: Art;
      Geometrie: AREA WITH (STRAIGHTS) VERTEX LKoord WITHOUT OVERLAPS > 0.05;
    NO IDENT
    END BoFlaeche;

  END Bodenbedeckung.

END Gemeinde.

FORMAT FIX WITH LINESIZE = 80, TIDSIZE = 16;

CODE
  BLANK = DEFAULT, UNDEFINED = DEFAULT, CONTINUE = DEFAULT;
  TID = ANY;
END.
";

        /// <summary>
        /// The host writes its messages to this writer; no test here reads them.
        /// </summary>
        private readonly HostSession session = new HostSession(new StringWriter());
        /// <summary>
        /// Each test instance gets a new folder, so the files one test writes never meet another's.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "p047s-" + Guid.NewGuid().ToString("N"));

        public StructureImportTests()
        {
            Directory.CreateDirectory(folder);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(CreateStructurePlugIn).Assembly.Location });
        }

        public void Dispose()
        {
            session.Stop();
            Directory.Delete(folder, true);
        }

        private TBConnection Connection => session.Document.Connection;

        private List<string> Rows(string sql, string table = null)
        {
            var rows = new List<string>();
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.Parameters.AddWithValue("@table", table);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        rows.Add(Convert.ToString(reader.GetValue(0)));
                }
            }
            return rows;
        }

        /// <summary>
        /// Single fails the test when the model's row is missing or doubled; the same three codes
        /// appear joined as 2.17.1 in the settings key read at the end of the update test.
        /// </summary>
        private string InstalledVersion => Rows("SELECT VERSION FROM TB_DATAMODEL WHERE COMPANY = 2 AND CODE = 17 AND SUBCODE = 1").Single();

        /// <summary>The wizard's steps up to the import of the model's structure (version 1.0.2).</summary>
        private InterlisStructureDataObject RunWizard()
        {
            var data = new InterlisStructureDataObject(session.Document);

            // SelectInterlisFilePage: the .ili is read and parsed.
            var ili = Path.Combine(folder, "Gemeinde.ili");
            File.WriteAllText(ili, Model);
            data.InterlisFileFullName = ili;
            data.InterlisFileContent = File.ReadAllText(ili);
            // Uses the same lexer, token stream and parser chain as the parser tests, run on the
            // content read back from the file.
            data.InterlisStructure = new ILIParser(new LazyTokenStream(new ILILexer(new ANTLRStringStream(data.InterlisFileContent)), 1)).transfer();

            // CreateMappingFilePage: the default mapping, the base structure's names kept free.
            var baseStructure = VersionGraph.Load(new MemoryStream(Resources.ImportBaseStructure));
            // The hints see the document, the parsed model and the first update version of the
            // base structure, the version that is installed before the model's structure further
            // down.
            data.Mapping = new MappingCreator(data.InterlisStructure, new IliStructureMappingHints(data.Document, data.InterlisStructure, baseStructure.UpdateVersions[0])).CreateDefaultMapping();
            // An empty list means ValidateNames found no clashing names in the mapping.
            Assert.Empty(data.InterlisStructure.ValidateNames(data.Mapping));

            // SaveMappingFilePage: the .tbm is written; used again as an existing mapping file, it loads unchanged.
            data.MappingFileFullName = Path.Combine(folder, "Gemeinde.tbm");
            data.Mapping.Save(new FileInfo(data.MappingFileFullName));
            // Saving and then loading must give an equal mapping, so the stored .tbm reproduces
            // the mapping the structure is built from.
            Assert.True(data.Mapping.Equals(Mapping.Load(new FileInfo(data.MappingFileFullName))));

            // ImportStructurePage: the first base version, the files, the model's structure, the rest of the base.
            var status = new DummyStatusDisplay();
            var log = new List<string>();
            var handler = new UpdatePlugInHandler(Connection, null);
            // The model's data model code is registered on the connection before any update runs.
            Connection.DataModelCodes.Add(new DMCode(CreateStructurePlugIn.DataModelCode));
            // Only a clone of the first base version goes into this graph, so the run installs
            // 1.0.0 and no further, as the next assertion checks.
            var first = new VersionGraph { DataModelCode = baseStructure.DataModelCode };
            first.UpdateVersions.Add((UpdateVersionNode)baseStructure.UpdateVersions[0].Clone());
            handler.RunUpdates(first, null, status, (text, type) => log.Add(text));
            Assert.Equal("1.0.0", InstalledVersion);

            // Both files go into the document's file storage under their types, and the first test
            // reads them back by these types.
            TableFileStorageStream.WriteFile(Connection, data.InterlisFileName, FileType.InterlisStructure, data.InterlisFileContent, true);
            TableFileStorageStream.WriteFile(Connection, data.MappingFileName, FileType.TopobaseMapping, data.Mapping.ToTBM().ToString(), true);

            // Every feature class of the model's structure gets a nullable 10-digit integer
            // IMPORT_ID tied to ILI_IMPORT.FID, which is why the column lists of the model's
            // tables end with IMPORT_ID.
            var structure = data.InterlisStructure.CreateTopobaseStructure(data.Mapping);
            foreach (var featureClass in structure.GetAllFeatureClassNodes())
            {
                var importId = new TableAttributeNode { Name = "IMPORT_ID", Nullable = true, Type = DataType.Integer, Precision = 10 };
                importId.Relations.Add(new RelationNode { ParentTable = "ILI_IMPORT", ParentColumn = "FID", RelationType = RelationTypeEnum.Parent });
                featureClass.Attributes.Add(importId);
            }
            var graph = new VersionGraph { DataModelCode = CreateStructurePlugIn.DataModelCode };
            graph.UpdateVersions.Add(structure);
            // The model's structure is installed as a graph of its own under the plug-in's data
            // model code.
            handler.RunUpdates(graph, null, status, (text, type) => log.Add(text));
            // The full base graph is loaded again and run, which takes the installed version from
            // 1.0.0 to the 1.0.2 the tests expect.
            handler.RunUpdates(VersionGraph.Load(new MemoryStream(Resources.ImportBaseStructure)), null, status, (text, type) => log.Add(text));
            return data;
        }

        private string Columns(string table) => string.Join(", ", Rows("SELECT name FROM pragma_table_info(@table)", table));

        [Fact]
        public void TheWizardsStepsCreateTheModelsFeatureClassesAndStoreItsFiles()
        {
            var data = RunWizard();

            Assert.Equal("1.0.2", InstalledVersion);
            // The stored content must equal the text that was written, the .ili first and the .tbm
            // second, because the two FindFiles results are concatenated in that order.
            Assert.Equal(new[] { "Gemeinde.ili|" + Model, "Gemeinde.tbm|" + data.Mapping.ToTBM() },
                TableFileStorageStream.FindFiles(Connection, FileType.InterlisStructure).Concat(TableFileStorageStream.FindFiles(Connection, FileType.TopobaseMapping))
                    .Select(f => f.FileName + "|" + TableFileStorageStream.ReadFile(f)));
            Assert.Equal("FID, NAME, FILEPATH_BEFORE, FILEPATH_AFTER, RUN_BATCH_BEFORE, RUN_BATCH_AFTER, VALIDATE_DATAFILE", Columns("ILI_IMPORT"));
            Assert.Equal("FID, IMPORT_ID, F_CLASS_ID_ATTR, FID_ATTR, INVALID_GEOMETRY_ERROR, GEOM", Columns("ILI_IMPORT_ERRORS"));
            // The area table gets its columns (the enumeration's refers to its domain table), its boundary lines a class of their own.
            Assert.Equal(new[] { "BoFlaeche|Bodenbedeckung", "BoFlaeche_Geometrie|Bodenbedeckung" }, Rows("SELECT F_CLASS_NAME || '|' || NAME FROM TB_DICTIONARY JOIN TB_TOPIC ON TOPIC_ID = ID ORDER BY F_CLASS_ID"));
            // AREA gives a polygon class, and its boundary table gives a line class.
            Assert.Equal(FeatureClassType.Polygon, Connection.FeatureClasses["BoFlaeche"].Type);
            Assert.Equal(FeatureClassType.Line, Connection.FeatureClasses["BoFlaeche_Geometrie"].Type);
            Assert.Equal("FID, GEOM, Nummer, Typ, IMPORT_ID", Columns("BoFlaeche"));
            // The line class links to its area through FID_PARENT.
            Assert.Equal("FID, GEOM, FID_PARENT, IMPORT_ID", Columns("BoFlaeche_Geometrie"));
            // The flattened enumeration values get IDs counting from 0 in declaration order.
            Assert.Equal(new[] { "0|Gebaeude", "1|Strasse.Haupt", "2|Strasse.Neben", "3|Wald" }, Rows("SELECT ID || '|' || VALUE FROM Art_TBD ORDER BY ID"));
            // The table's CREATE statement shows Typ as an integer foreign key into the domain
            // table.
            Assert.Contains("\"Typ\" INTEGER REFERENCES \"Art_TBD\"(ID)", Rows("SELECT sql FROM sqlite_master WHERE name = 'BoFlaeche'").Single());
        }

        [Fact]
        public void TheImportMenuIsOfferedUntilTheStructureIsImported()
        {
            // Past the plug-in's licence check: its menu item under Data management.
            var plugIn = new CreateStructurePlugIn { Document = session.Document };
            var menus = new Autodesk.Map.IM.Forms.Menus();
            // OnInitMenus fills a new Menus object, and the item sits under the MdManagement entry
            // of the Data management context menu.
            plugIn.OnInitMenus(session.Document, new Autodesk.Map.IM.Forms.Events.MenusEventArgs(menus));
            var dataManagement = menus[Autodesk.Map.IM.Forms.DocumentContextMenuType.DataManagement].MenuItems[Autodesk.Map.IM.Forms.NamedMenuItemType.MdManagement];
            Assert.Equal(new[] { Resources.ImportStructureFromIli }, dataManagement.MenuItems.OfType<Autodesk.Map.IM.Forms.MenuItem>().Select(i => i.Text));

            RunWizard();
            // After the import, a new plug-in instance working on a new Menus object adds no item
            // to that entry.
            menus = new Autodesk.Map.IM.Forms.Menus();
            new CreateStructurePlugIn { Document = session.Document }.OnInitMenus(session.Document, new Autodesk.Map.IM.Forms.Events.MenusEventArgs(menus));
            Assert.Empty(menus[Autodesk.Map.IM.Forms.DocumentContextMenuType.DataManagement].MenuItems[Autodesk.Map.IM.Forms.NamedMenuItemType.MdManagement].MenuItems.OfType<Autodesk.Map.IM.Forms.MenuItem>());
        }

        [Fact]
        public void TheDataModelUpdateRefusesUntilTheWizardHasImportedTheStructure()
        {
            // As the host's update wizard calls it, past its licence check.
            var plugIn = new StructureUpdatePlugIn { TBConnection = Connection };
            // Before the wizard has run, the update throws with the resource message and creates
            // none of the ILI tables.
            var refused = Assert.Throws<StructureUpdateException>(() => plugIn.UpdateDocumentStructure(null));
            Assert.Equal(Resources.ErrorCompleteInterlisStructureWizard, refused.Message);
            // LIKE 'ILI%' matches both ILI_IMPORT and ILI_IMPORT_ERRORS.
            Assert.Empty(Rows("SELECT name FROM sqlite_master WHERE name LIKE 'ILI%'"));

            RunWizard();
            // After the wizard the same call no longer throws, and 1.0.2 stays both in
            // TB_DATAMODEL and in the DATAMODEL setting.
            new StructureUpdatePlugIn { TBConnection = Connection }.UpdateDocumentStructure(null);
            Assert.Equal("1.0.2", InstalledVersion);
            Assert.Equal("1.0.2", Connection.TbSettings.GetSetting("DATAMODEL", "2.17.1", "ALL", null).Value);
        }
    }
}
