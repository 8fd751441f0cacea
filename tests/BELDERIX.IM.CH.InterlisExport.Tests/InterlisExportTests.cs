/*
 * Runs the INTERLIS export part's batch job, menu entry, command, data model update and
 * configuration import against a document built from the embedded Document.sql script. The tests
 * check the ITF output, the log, the ILI_EXPORT records and the export form's controls. The
 * session starts before the assembly is loaded, so the host does not start the document plug-in,
 * and tests that need it call AttachPlugIn. Run returns all output captured since the session
 * began, so later assertions also see earlier commands' messages. Each test writes its ITF and log
 * files into its own folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.InterlisExport.API;
using BELDERIX.IM.CH.InterlisExport.Configuration;
using BELDERIX.IM.CH.InterlisExport.UI;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.InterlisExport.Tests
{
    /// <summary>
    /// Each test opens a new in-memory document with the export configuration and pipes of
    /// Document.sql in the host, and runs the part's jobs as the host does.
    /// </summary>
    public class InterlisExportTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "046-" + Path.GetRandomFileName());

        public InterlisExportTests()
        {
            session = new HostSession(output);
            // Started first: the document plug-in is attached by the tests, past its licence check.
            session.Start(null);
            // Loading after Start leaves the document plug-in unattached until a test calls
            // AttachPlugIn.
            session.LoadAssemblies(new[] { typeof(BatchExport).Assembly.Location });
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                // The whole script runs as one command. It supplies the Wasser model, the ILI_
                // configuration tables, the pipes and the jobs that the tests refer to.
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
            Directory.CreateDirectory(folder);
        }

        /// <summary>The document closes: the plug-ins attached unload (their commands leave the registry).</summary>
        public void Dispose()
        {
            // Stopping the session unloads the plug-ins in DocumentPlugIns.
            // TheExportCommandNeedsTheConfigurationTablesAndLeavesWithTheDocument relies on this
            // to see the command leave the registry.
            session.Stop();
            Directory.Delete(folder, true);
        }

        private TBConnection Connection => session.Document.Connection;

        private void Sql(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>The document plug-in as the host attaches it to a server document, past its licence check.</summary>
        private DocumentPlugIn AttachPlugIn()
        {
            // The registry is read and discarded before OnLoad runs. Every by-hand attach in these
            // tests has this same step.
            _ = session.CommandRegistry;
            var plugIn = new DocumentPlugIn { Document = session.Document };
            plugIn.OnLoad(session.Document, EventArgs.Empty);
            // Adding the plug-in to DocumentPlugIns is what lets session.Stop unload it.
            session.DocumentPlugIns.Add(plugIn);
            return plugIn;
        }

        /// <summary>
        /// The newest open ExportForm is returned, or null. Tests use it both to inspect the form
        /// and to prove that no form opened.
        /// </summary>
        private static ExportForm OpenExportForm() => System.Windows.Forms.Application.OpenForms.OfType<ExportForm>().LastOrDefault();

        /// <summary>
        /// GetField returns null for an unknown name, and GetValue on that null then throws. A
        /// renamed control therefore fails the test with a NullReferenceException.
        /// </summary>
        private static T Field<T>(ExportForm form, string name) =>
            (T)typeof(ExportForm).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Whether the command executed is ignored; callers judge the result by the messages in the
        /// returned output.
        /// </summary>
        private string Run(string line)
        {
            session.Execute(line);
            return output.ToString();
        }

        /// <summary>
        /// The ITF is read as ISO-8859-1, one line per record.
        /// </summary>
        private string[] Itf(string file) => File.ReadAllLines(Path.Combine(folder, file), System.Text.Encoding.GetEncoding("ISO-8859-1"));

        [Fact]
        public void BatchExportWritesTheModelsFeaturesToTheItfFile()
        {
            var text = Run($"BATCH BatchExport IliModelName=Wasser \"OutFile={folder}/out.itf\" \"LogFile={folder}/out.log\"");

            Assert.Contains("Export finished without problems.", text);
            var lines = Itf("out.itf");
            Assert.Equal("SCNT", lines[0]);
            // Skip(2) passes over SCNT and the header line after it, which is not checked. The
            // OBJE lines carry three-decimal coordinates, while STPT and LIPT carry two. Feature 8
            // has @ where feature 7 has its text.
            Assert.Equal(new[] { "////", "MTID INTERLIS1", "MODL Wasser", "TOPI Leitungen", "TABL Leitung",
                "OBJE 7 Haupt_strasse 600000.500 200000.250", "STPT 600000.00 200000.00", "LIPT 600010.00 200000.00", "ELIN",
                "OBJE 8 @ 600100.000 200100.000", "STPT 600100.00 200100.00", "LIPT 600110.00 200100.00", "ELIN",
                "ETAB", "ETOP", "EMOD", "ENDE" }, lines.Skip(2));
            Assert.Contains("Writing table Leitung", File.ReadAllText(Path.Combine(folder, "out.log")));
            // With WriteFids unset, nothing is recorded.
            // PerimeterExportTakesTheFeaturesInsideAndRecordsThemWhenFidsAreWritten sets it and
            // gets one row.
            Assert.Equal(0L, new DBTable(Connection, "ILI_EXPORT").GetRowCount(null));
        }

        [Fact]
        public void ACultureWithADecimalCommaStillWritesDecimalPoints()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Run($"BATCH BatchExport IliModelName=Wasser \"OutFile={folder}/de.itf\" \"LogFile={folder}/de.log\"");
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // Under de-DE, the point of feature 7 would otherwise be written as 600000,500.
            Assert.Contains("OBJE 7 Haupt_strasse 600000.500 200000.250", Itf("de.itf"));
        }

        [Fact]
        public void PerimeterExportTakesTheFeaturesInsideAndRecordsThemWhenFidsAreWritten()
        {
            using (var command = Connection.Database.CreateCommand())
            {
                // The square spans 599990 to 600050 on both axes, offset by 200000 in y. It
                // contains feature 7's point (600000.500 200000.250) but not feature 8's (600100
                // 200100). The TB_SETTINGS row turns WriteFids on.
                command.CommandText = "CREATE TABLE TB_PERIMETER (ID INTEGER PRIMARY KEY, GEOM POLYGON);" +
                    "INSERT INTO TB_PERIMETER VALUES (3, 'POLYGON ((599990 199990, 600050 199990, 600050 200050, 599990 200050, 599990 199990))');" +
                    "INSERT INTO TB_SETTINGS VALUES ('BELDERIX.IM.CH.INTERLISEXPORT', 'WriteFids', '1', 'ALL');";
                command.ExecuteNonQuery();
            }

            var text = Run($"BATCH BatchExport IliModelName=Wasser PerimeterId=3 \"OutFile={folder}/p.itf\" \"LogFile={folder}/p.log\"");

            Assert.Contains("Read perimeter 3 from TB_PERIMETER.", text);
            Assert.Equal(new[] { "OBJE 7 Haupt_strasse 600000.500 200000.250" }, Itf("p.itf").Where(l => l.StartsWith("OBJE")));
            // The single record holds feature 7, feature class 42 and job 1.
            var exported = new DBTable(Connection, "ILI_EXPORT").GetRows().Cast<Row>().Single();
            Assert.Equal(7L, exported.Attributes["FEATURE_ID"].ValueLong);
            Assert.Equal(42L, exported.Attributes["F_CLASS_ID"].ValueLong);
            Assert.Equal(1L, exported.Attributes["JOB_ID"].ValueLong);
        }

        [Fact]
        public void BatchExportStopsOnAnUnknownModelJobOrPerimeter()
        {
            // All three runs target a.itf. The unknown model Abwasser, the absent job 5, and the
            // TB_PERIMETER table that this test never creates each stop the export before any file
            // is written.
            Run($"BATCH BatchExport IliModelName=Abwasser \"OutFile={folder}/a.itf\" \"LogFile={folder}/a.log\"");
            Run($"BATCH BatchExport IliModelName=Wasser JobId=5 \"OutFile={folder}/a.itf\" \"LogFile={folder}/a.log\"");
            var text = Run($"BATCH BatchExport IliModelName=Wasser PerimeterId=3 \"OutFile={folder}/a.itf\" \"LogFile={folder}/a.log\"");

            Assert.Contains("No configuration found for INTERLIS model Abwasser.", text);
            Assert.Contains("No job with id 5 found.", text);
            Assert.Contains("Table TB_PERIMETER not found.", text);
            Assert.False(File.Exists(Path.Combine(folder, "a.itf")));
        }

        [Fact]
        public void DataModelUpdateIsForServerDatabasesAndStopsOnModelsWithoutCaption()
        {
            // The module must be unavailable for this test connection's identifier and available
            // for an Oracle identifier.
            var plugIn = new DataModel.StructureUpdatePlugIn();
            Assert.False(plugIn.IsModuleAvailable(Connection.Identifier));
            Assert.True(plugIn.IsModuleAvailable(new ConnectionIdentifier.Oracle()));

            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = "INSERT INTO ILI_MODEL (ID, ACTIVE, MODEL_NAME) VALUES (2, 1, 'Abwasser'); DROP TABLE ILI_TOPIC;";
                command.ExecuteNonQuery();
            }
            // Model 2 is inserted without a CAPTION and ILI_TOPIC is dropped. The update must
            // throw on the empty caption and must not recreate ILI_TOPIC.
            var error = Assert.Throws<StructureUpdateException>(() => plugIn.Update(new DocumentStructure(Connection)));

            Assert.Equal("Empty values in ILI_MODEL.CAPTION: this is not allowed.", error.Message);
            Assert.False(Connection.ExistsTable("ILI_TOPIC"));
        }
    
        [Fact]
        public void TheGridToolsMenuOpensTheExportFormWithTheLastSettings()
        {
            AttachPlugIn();
            // The settings are saved at APPLICATION level before the menu runs, so the form must
            // open filled with them: the file path, model 1, the job filter and checked table 100.
            var settings = InterlisExportSettings.GetInstance(session.Document, Dependency.APPLICATION);
            settings.PathItfFile = Path.Combine(folder, "last.itf");
            settings.FilterControlName = "radioButtonJob";
            settings.ModelSelection.ModelId = 1;
            settings.ModelSelection.CheckedTableIds = new long[] { 100 };
            settings.Save(Dependency.APPLICATION);

            Run("DOCMENU Grid \"Tools/INTERLIS Export...\"");

            var form = OpenExportForm();
            try
            {
                Assert.NotNull(form);
                Assert.Equal(Path.Combine(folder, "last.itf"), Field<TextBox>(form, "textBoxItfFile").Text);
                Assert.Equal("Wasser", ((IliModel)Field<ComboBox>(form, "comboBoxExportModel").SelectedItem).ModelName);
                Assert.True(Field<RadioButton>(form, "radioButtonJob").Checked);
                Assert.Equal("Live", ((Autodesk.Map.IM.Data.Jobs3.Job)Field<ComboBox>(form, "comboBoxFilterJob").SelectedItem).Name);
                // Perimeters and topologies are for the native map only: the host runs as AutoCAD Map 3D.
                Assert.True(Field<RadioButton>(form, "radioButtonPerimeter").Enabled);
            }
            finally
            {
                // OpenForms is application-wide, so the form is closed even when an assertion
                // fails, keeping it out of later tests.
                form?.Close();
            }
        }

        [Fact]
        public void TheExportCommandNeedsTheConfigurationTablesAndLeavesWithTheDocument()
        {
            var plugIn = AttachPlugIn();
            // The command is registered even though IsPlugInAvailable is false.
            Assert.False(plugIn.IsPlugInAvailable);
            Assert.True(session.CommandRegistry.Contains("AC_EXPORTINTERLISDATA"));
            // Without ILI_LABELDEF, the command must report the missing table and open no form.
            Sql("DROP TABLE ILI_LABELDEF");

            Run("AC_EXPORTINTERLISDATA");

            Assert.Contains("The table ILI_LABELDEF does not exist", output.ToString());
            Assert.Null(OpenExportForm());
            session.Stop();
            Assert.False(session.CommandRegistry.Contains("AC_EXPORTINTERLISDATA"));
        }

        [Fact]
        public void TheAdminPreviewRefusesTheExport()
        {
            AttachPlugIn();
            session.Document.IsAdminPreview = true;

            // The trailing OK answers the host's prompt, and the refusal must stop the form from
            // opening.
            Run("DOCMENU Grid \"Tools/INTERLIS Export...\" OK");

            Assert.Contains("This function is not available in the administrator preview.", output.ToString());
            Assert.Null(OpenExportForm());
        }

        [Fact]
        public void DeletingAJobDeletesItsExportRecords()
        {
            // Job 2 owns two of the three ILI_EXPORT records. State 9 has DELETE_STATE set to 1.
            AttachPlugIn();
            Sql(@"INSERT INTO TB_JOB VALUES (2, 'Neubau', NULL);
                  CREATE TABLE TB_JOB_STATE (ID INTEGER PRIMARY KEY, NAME TEXT, DELETE_STATE INTEGER, FINAL_STATE INTEGER);
                  INSERT INTO TB_JOB_STATE VALUES (9, 'Geloescht', 1, 0);
                  INSERT INTO ILI_EXPORT (F_CLASS_ID, FEATURE_ID, JOB_ID) VALUES (42, 7, 1), (42, 7, 2), (42, 8, 2);");

            // Moving job 2 into state 9 must delete job 2's two records and keep job 1's.
            Run("JOBSTATE 2 9");

            Assert.Equal(new[] { 1L }, new DBTable(Connection, "ILI_EXPORT").GetRows().Cast<Row>().Select(r => r.Attributes["JOB_ID"].ValueLong));
        }

        [Fact]
        public void TheConfigurationImportReplacesTheModelAndCanAddItUnderANewCaption()
        {
            // What the import wizard does with the configuration it read: the model's rows are
            // replaced (deleted, then inserted anew), or inserted beside them under another caption.
            var config = new ExportConfig(session.Document);
            var error = string.Empty;
            // The configuration is read from the stored Wasser model before DeleteModelInDatabase
            // removes it. Afterwards ILI_ATTRIBUTE is empty.
            Assert.True(config.CreateFromModel(IliModel.Get("Wasser", Connection), ref error), error);

            Assert.True(config.DeleteModelInDatabase(ref error, new Autodesk.Map.IM.Data.Util.DummyStatusDisplay()), error);
            Assert.Null(IliModel.Get("Wasser", Connection));
            Assert.Equal(0L, new DBTable(Connection, "ILI_ATTRIBUTE").GetRowCount(null));

            Assert.True(config.InsertModelIntoDatabase("Wasser", ref error), error);
            // The same configuration is inserted a second time under the caption "Wasser 2".
            // GetCaption finds that copy, whose ModelName is still Wasser.
            Assert.True(config.InsertModelIntoDatabase("Wasser 2", ref error), error);
            Assert.Equal("Wasser", IliModel.GetCaption("Wasser 2", Connection).ModelName);
            Assert.Equal(2L, new DBTable(Connection, "ILI_TOPIC").GetRowCount(null));
            // Two inserts of the one-topic model give 2 topic rows and 6 attribute rows, three for
            // each copy.
            Assert.Equal(6L, new DBTable(Connection, "ILI_ATTRIBUTE").GetRowCount(null));
        }

        [Fact]
        public void TheConfigurationImportUnderANewCaptionLinksTheLabelDefinitionToTheNewTable()
        {
            // Label definition 500 is linked to attribute 1000 before the configuration is read,
            // so the read configuration carries that link.
            Sql(@"INSERT INTO ILI_LABELDEF VALUES (500, 1, 'Beschriftung', 100, 1, 7, 2);
                  UPDATE ILI_ATTRIBUTE SET ILI_LABELDEF_ID = 500 WHERE ID = 1000;");
            var config = new ExportConfig(session.Document);
            var error = string.Empty;
            Assert.True(config.CreateFromModel(IliModel.Get("Wasser", Connection), ref error), error);

            Assert.True(config.InsertModelIntoDatabase("Wasser 2", ref error), error);

            var table = IliModel.GetCaption("Wasser 2", Connection).GetIliTopics().Single().GetIliTables().Single();
            var labelDef = table.GetIliLabeldefs().Single();
            // The copy's table must have exactly one label definition of its own, and the copy's
            // Name attribute must point to that label definition's id rather than to 500.
            Assert.Equal(labelDef.Id, table.GetIliAttributes().Single(a => a.IliName == "Name").IliLabelId);
        }
    }
}
