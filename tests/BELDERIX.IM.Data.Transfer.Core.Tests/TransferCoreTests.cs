using System.IO;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;
using Belderix.Host;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Settings;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.Data.Transfer.Core.Tests
{
    public class TransferCoreTests
    {
        [Fact]
        public void TheRoleOfAModelIsAskedForOnceAndStored()
        {
            var file = Path.Combine(Path.GetTempPath(), "h056_" + Path.GetRandomFileName() + ".sqlite");
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var command = new SqliteCommand("CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY)", database))
            {
                database.Open();
                command.ExecuteNonQuery();
            }
            var output = new StringWriter();
            var connection = new TBConnection(file);

            Assert.Equal(IndustryModelType.NotSet, ConnectionTypeSettingsController.GetConnectionType(connection, false));
            Editor.Answers.Clear();
            new[] { "slaveRadioButton", "okButton" }.ToList().ForEach(Editor.Answers.Enqueue);
            using (new DialogAnswerer(output))
            {
                Assert.Equal(IndustryModelType.Slave, ConnectionTypeSettingsController.GetConnectionType(connection));
            }

            Assert.Contains("slaveRadioButton clicked", output.ToString());
            Assert.Equal(IndustryModelType.Slave, ConnectionTypeSettingsController.GetConnectionType(new TBConnection(file), false));
        }

        [Fact]
        public void ARoleChosenOverAnUnsetOneIsStored()
        {
            var file = Path.Combine(Path.GetTempPath(), "h056_" + Path.GetRandomFileName() + ".sqlite");
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var command = new SqliteCommand("CREATE TABLE TB_SETTINGS (ITEMTHEMA TEXT, ITEMKEY TEXT, ITEMVALUE TEXT, USER_ID TEXT); INSERT INTO TB_SETTINGS VALUES ('OI_SYNC', 'OI_SYNC_CONNECTIONTYPE', '-1', 'ALL')", database))
            {
                database.Open();
                command.ExecuteNonQuery();
            }
            Editor.Answers.Clear();
            new[] { "slaveRadioButton", "okButton" }.ToList().ForEach(Editor.Answers.Enqueue);
            using (new DialogAnswerer(new StringWriter()))
            {
                ConnectionTypeSettingsController.GetConnectionType(new TBConnection(file));
            }

            Assert.Equal(IndustryModelType.Slave, ConnectionTypeSettingsController.GetConnectionType(new TBConnection(file), false));
        }
    }
}
