using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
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

        [Fact]
        public void BatchExportWritesTheModelsFeaturesToTheItfFile()
        {
            var itf = Path.Combine(folder, "out.itf");
            var client = new BatchExport(Connection) { IliModelName = "Wasser", OutFile = itf, LogFile = Path.Combine(folder, "out.log") };
            client.Run();

            var lines = File.ReadAllLines(itf, System.Text.Encoding.GetEncoding("ISO-8859-1"));
            Assert.Equal("SCNT", lines[0]);
            Assert.Equal(new[] { "////", "MTID INTERLIS1", "MODL Wasser", "TOPI Leitungen", "TABL Leitung",
                "OBJE 7 Haupt_strasse 600000.500 200000.250", "OBJE 8 @ 600100.000 200100.000", "ETAB", "ETOP", "EMOD", "ENDE" }, lines.Skip(2));
        }
    }
}
