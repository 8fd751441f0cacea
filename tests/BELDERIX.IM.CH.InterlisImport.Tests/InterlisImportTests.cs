using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.InterlisImport.API;
using BELDERIX.IM.CH.InterlisImport.Structure;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.InterlisImport.Tests
{
    /// <summary>
    /// Each test opens a new in-memory document with the ILI tables of Document.sql in the host,
    /// and calls the part as its callers do (065 stores its files through TableFileStorageStream).
    /// </summary>
    public class InterlisImportTests
    {
        private readonly HostSession session = new HostSession(new StringWriter());

        public InterlisImportTests()
        {
            session.LoadAssemblies(new[] { typeof(TableFileStorageStream).Assembly.Location });
            session.Start(null);
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }

        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void StoredFilesAreFoundByTheirTypeReadBackAndDeleted()
        {
            var ili = TableFileStorageStream.WriteFile(Connection, "Model.ili", FileType.InterlisStructure, "TRANSFER Model;", true);
            TableFileStorageStream.WriteFile(Connection, "Model.tbm", FileType.TopobaseMapping, "TOPIC A", true);

            var models = TableFileStorageStream.FindFiles(Connection, FileType.InterlisStructure);
            Assert.Equal(new[] { "Model.ili" }, models.Select(f => f.FileName));
            Assert.Equal("TRANSFER Model;", TableFileStorageStream.ReadFile(models[0]));
            Assert.Equal("TOPIC A", TableFileStorageStream.ReadFile(TableFileStorageStream.FindFiles(Connection, FileType.TopobaseMapping).Single()));

            TableFileStorageStream.DeleteFile(ili);

            Assert.Empty(TableFileStorageStream.FindFiles(Connection, FileType.InterlisStructure));
            Assert.Single(TableFileStorageStream.FindFiles(Connection, FileType.TopobaseMapping));
        }

        [Fact]
        public void ImportProjectsGiveTheirSettingsAndTheirErrors()
        {
            var projects = IliImport.Get(Connection);
            Assert.Equal(new[] { "Gemeinde A", "Gemeinde B" }, projects.Select(p => p.Name));

            var first = IliImport.Get(Connection, 1);
            Assert.Equal(@"C:\after.bat", first.FilepathAfter);
            Assert.Null(first.FilepathBefore);
            Assert.True(first.RunBatchAfter);
            Assert.True(first.ValidateDatafile);

            var errors = first.GetIliImportErrorss();
            Assert.Equal(new long?[] { 77, 78 }, errors.Select(e => e.AttrFID));
            Assert.Equal(2, first.GetIliImportErrorssCount());
            Assert.Equal("Ring not closed", errors[0].InvalidGeometryError);
            Assert.Equal("Gemeinde A", errors[1].GetIliImport().Name);
        }
    }
}
