using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.InterlisExport.UI;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.InterlisExport.Tests
{
    /// <summary>
    /// Each test opens a new in-memory document with the export configuration and pipes of
    /// Document.sql in the host, and runs the part's jobs as the host does.
    /// </summary>
    public class InterlisExportTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "046-" + Path.GetRandomFileName());

        public InterlisExportTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(BatchExport).Assembly.Location });
            session.Start(null);
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
            Directory.CreateDirectory(folder);
        }

        private TBConnection Connection => session.Document.Connection;

        private string Run(string line)
        {
            session.Execute(line);
            return output.ToString();
        }

        private string[] Itf(string file) => File.ReadAllLines(Path.Combine(folder, file), System.Text.Encoding.GetEncoding("ISO-8859-1"));

        [Fact]
        public void BatchExportWritesTheModelsFeaturesToTheItfFile()
        {
            var text = Run($"BATCH BatchExport IliModelName=Wasser \"OutFile={folder}/out.itf\" \"LogFile={folder}/out.log\"");

            Assert.Contains("Export finished without problems.", text);
            var lines = Itf("out.itf");
            Assert.Equal("SCNT", lines[0]);
            Assert.Equal(new[] { "////", "MTID INTERLIS1", "MODL Wasser", "TOPI Leitungen", "TABL Leitung",
                "OBJE 7 Haupt_strasse 600000.500 200000.250", "STPT 600000.00 200000.00", "LIPT 600010.00 200000.00", "ELIN",
                "OBJE 8 @ 600100.000 200100.000", "STPT 600100.00 200100.00", "LIPT 600110.00 200100.00", "ELIN",
                "ETAB", "ETOP", "EMOD", "ENDE" }, lines.Skip(2));
            Assert.Contains("Writing table Leitung", File.ReadAllText(Path.Combine(folder, "out.log")));
            Assert.Equal(0L, new DBTable(Connection, "ILI_EXPORT").GetRowCount(null));
        }

        [Fact]
        public void PerimeterExportTakesTheFeaturesInsideAndRecordsThemWhenFidsAreWritten()
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = "CREATE TABLE TB_PERIMETER (ID INTEGER PRIMARY KEY, GEOM POLYGON);" +
                    "INSERT INTO TB_PERIMETER VALUES (3, 'POLYGON ((599990 199990, 600050 199990, 600050 200050, 599990 200050, 599990 199990))');" +
                    "CREATE TABLE TB_SETTINGS (ITEMTHEMA TEXT, ITEMKEY TEXT, ITEMVALUE TEXT, USER_ID TEXT);" +
                    "INSERT INTO TB_SETTINGS VALUES ('BELDERIX.IM.CH.INTERLISEXPORT', 'WriteFids', '1', 'ALL');";
                command.ExecuteNonQuery();
            }

            var text = Run($"BATCH BatchExport IliModelName=Wasser PerimeterId=3 \"OutFile={folder}/p.itf\" \"LogFile={folder}/p.log\"");

            Assert.Contains("Read perimeter 3 from TB_PERIMETER.", text);
            Assert.Equal(new[] { "OBJE 7 Haupt_strasse 600000.500 200000.250" }, Itf("p.itf").Where(l => l.StartsWith("OBJE")));
            var exported = new DBTable(Connection, "ILI_EXPORT").GetRows().Cast<Row>().Single();
            Assert.Equal(7L, exported.Attributes["FEATURE_ID"].ValueLong);
            Assert.Equal(42L, exported.Attributes["F_CLASS_ID"].ValueLong);
            Assert.Equal(1L, exported.Attributes["JOB_ID"].ValueLong);
        }

        [Fact]
        public void BatchExportStopsOnAnUnknownModelJobOrPerimeter()
        {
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
            var plugIn = new DataModel.StructureUpdatePlugIn();
            Assert.False(plugIn.IsModuleAvailable(Connection.Identifier));
            Assert.True(plugIn.IsModuleAvailable(new ConnectionIdentifier.Oracle()));

            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = "INSERT INTO ILI_MODEL (ID, ACTIVE, MODEL_NAME) VALUES (2, 1, 'Abwasser'); DROP TABLE ILI_TOPIC;";
                command.ExecuteNonQuery();
            }
            var error = Assert.Throws<StructureUpdateException>(() => plugIn.Update(new DocumentStructure(Connection)));

            Assert.Equal("Empty values in ILI_MODEL.CAPTION: this is not allowed.", error.Message);
            Assert.False(Connection.ExistsTable("ILI_TOPIC"));
        }
    }
}
