/*
 * Tests that asking for a connection's industry-model role shows a window only when no usable role
 * is stored, and that the answer is written to the SQLite file. Document builds a new temporary
 * database for each test. ChooseSlave queues the clicks that DialogAnswerer replays, then calls
 * GetConnectionType with its default arguments. The calls passing false return what is stored.
 * Opening a new TBConnection on the same file shows that the role outlived the first connection.
 */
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
            var file = Document("CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY)");
            var output = new StringWriter();
            var connection = new TBConnection(file);

            // With only WA_PIPE in the file, and no TB_SETTINGS table, the stored role reads as
            // NotSet.
            Assert.Equal(IndustryModelType.NotSet, ConnectionTypeSettingsController.GetConnectionType(connection, false));
            Assert.Equal(IndustryModelType.Slave, ChooseSlave(connection, output));

            // The log shows that the answer came from the window, not from a stored value.
            Assert.Contains("slaveRadioButton clicked", output.ToString());
            // A fresh connection on the same file finds Slave, so the choice was written to the
            // file.
            Assert.Equal(IndustryModelType.Slave, ConnectionTypeSettingsController.GetConnectionType(new TBConnection(file), false));
        }

        [Fact]
        public void ARoleChosenOverAnUnsetOneIsStored()
        {
            // A stored value of -1 does not count as a role, so asking still opens the window.
            var file = Document("CREATE TABLE TB_SETTINGS (ITEMTHEMA TEXT, ITEMKEY TEXT, ITEMVALUE TEXT, USER_ID TEXT); INSERT INTO TB_SETTINGS VALUES ('OI_SYNC', 'OI_SYNC_CONNECTIONTYPE', '-1', 'ALL')");
            ChooseSlave(new TBConnection(file), new StringWriter());

            Assert.Equal(IndustryModelType.Slave, ConnectionTypeSettingsController.GetConnectionType(new TBConnection(file), false));
        }

        /// <summary>A new document file made by the given SQL.</summary>
        private static string Document(string sql)
        {
            var file = Path.Combine(Path.GetTempPath(), "h056_" + Path.GetRandomFileName() + ".sqlite");
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var command = new SqliteCommand(sql, database))
            {
                database.Open();
                command.ExecuteNonQuery();
            }
            return file;
        }

        /// <summary>Asks for the role of the connection and answers the window with "slave".</summary>
        private static IndustryModelType ChooseSlave(TBConnection connection, TextWriter output)
        {
            // Answers is a static queue, so clicks left over from an earlier test would otherwise
            // answer this window.
            Editor.Answers.Clear();
            new[] { "slaveRadioButton", "okButton" }.ToList().ForEach(Editor.Answers.Enqueue);
            // The window is answered only inside this using block, where GetConnectionType opens
            // it.
            using (new DialogAnswerer(output))
            {
                return ConnectionTypeSettingsController.GetConnectionType(connection);
            }
        }
    }
}
