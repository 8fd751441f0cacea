/*
 * Runs the synchronization plug-in between a master SQLite document opened in the host and slave
 * databases packed into drawing archives. It covers batch Transfer, Merge and Sync, the
 * edit-recording feature rules, the data-model update and the context menu. Each test builds fresh
 * temporary files from the SQL constants, which hold the same features under matching ILI2_OID
 * values but with different FIDs and class IDs on each side. A slave edit is recorded by calling
 * the before-insert, before-update or before-delete rule directly and then changing the row by
 * SQL, in that order. Results are read by extracting the drawing's embedded database and querying
 * it with Scalar.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Update;
using Belderix.Host;
using BELDERIX.IM.Data.Transfer.Sync.DataModel;
using BELDERIX.IM.Data.Transfer.Sync.DocumentPlugIns;
using BELDERIX.IM.Data.Transfer.Sync.ObjectRules;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.Data.Transfer.Sync.Tests
{
    /// <summary>
    /// The master is the host's document, the slave a drawing (a zip archive, see the stand-in
    /// RealDWGFileReader) that embeds its SQLite database; both have the classes of Schema and
    /// their role stored in TB_SETTINGS (1 master, 2 slave).
    /// </summary>
    public class SyncTests
    {
        /// <summary>
        /// WA_PIPE refers to its valve by FID, so a pipe copied to the other side needs FID_VALVE
        /// rewritten to that side's valve. TB_DICTIONARY gives each class the numeric ID that
        /// OI_SYNCHRO records as FEATURE_CLASS_ID.
        /// </summary>
        private const string Schema =
            "CREATE TABLE WA_VALVE (FID INTEGER PRIMARY KEY, ILI2_OID TEXT, NAME TEXT);" +
            "CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, ILI2_OID TEXT, NAME TEXT, FID_VALVE INTEGER REFERENCES WA_VALVE(FID));" +
            "CREATE TABLE WA_MATERIAL_TBD (ID INTEGER PRIMARY KEY, VALUE TEXT);" +
            "CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, READ_ONLY INTEGER);" +
            "CREATE TABLE TB_SETTINGS (ITEMTHEMA TEXT, ITEMKEY TEXT, ITEMVALUE TEXT, USER_ID TEXT);";

        /// <summary>
        /// OI_SYNCHRO keeps a record for each edited slave feature: its FID, class ID, OID, the
        /// hash taken before the edit, and TYPE, which is 1 for an insert, 2 for an update and 3
        /// for a delete, as the rule tests show.
        /// </summary>
        private const string SyncTables =
            "CREATE TABLE OI_SYNCHRO (ID INTEGER PRIMARY KEY, FID INTEGER, FEATURE_CLASS_ID INTEGER, FEATURE_OID TEXT, HASH_ORIGINAL TEXT, TYPE INTEGER);" +
            "CREATE TABLE OI_HISTORY (ID INTEGER PRIMARY KEY, GUID TEXT);";

        /// <summary>
        /// The master uses class IDs 10 and 11, and both of its pipes, 200 and 201, point to valve
        /// 100.
        /// </summary>
        private const string Master = Schema + SyncTables +
            "INSERT INTO TB_DICTIONARY VALUES (10, 'WA_VALVE', 0), (11, 'WA_PIPE', 0);" +
            "INSERT INTO TB_SETTINGS VALUES ('OI_SYNC', 'OI_SYNC_CONNECTIONTYPE', '1', 'ALL');" +
            "INSERT INTO WA_VALVE VALUES (100, 'CH00000000VALVE1', 'Valve A');" +
            "INSERT INTO WA_PIPE VALUES (200, 'CH000000000PIPE1', 'Pipe A', 100), (201, 'CH000000000PIPE2', 'Pipe B', 100);" +
            "INSERT INTO WA_MATERIAL_TBD VALUES (1, 'PE'), (2, 'Steel');";

        /// <summary>
        /// The slave gives the same class names the IDs 20 and 21. Its single 'old' material row
        /// shows whether a transfer replaces the domain table.
        /// </summary>
        private const string Slave = Schema +
            "INSERT INTO TB_DICTIONARY VALUES (20, 'WA_VALVE', 0), (21, 'WA_PIPE', 0);" +
            "INSERT INTO TB_SETTINGS VALUES ('OI_SYNC', 'OI_SYNC_CONNECTIONTYPE', '2', 'ALL');" +
            "INSERT INTO WA_MATERIAL_TBD VALUES (1, 'old');";

        /// <summary>A slave holding the master's features under FIDs of its own.</summary>
        private const string SlaveCopy = Slave + SyncTables +
            "INSERT INTO WA_VALVE VALUES (1, 'CH00000000VALVE1', 'Valve A');" +
            "INSERT INTO WA_PIPE VALUES (2, 'CH000000000PIPE1', 'Pipe A', 1), (3, 'CH000000000PIPE2', 'Pipe B', 1);";

        private readonly StringWriter output = new StringWriter();

        private static string NewSqliteFile(string sql)
        {
            var file = Path.Combine(Path.GetTempPath(), "h056_" + Path.GetRandomFileName() + ".sqlite");
            Execute(file, sql);
            return file;
        }

        /// <summary>
        /// Each call opens a connection of its own and disposes it before returning.
        /// </summary>
        private static void Execute(string file, string sql)
        {
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var command = new SqliteCommand(sql, database))
            {
                database.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row as SQLite gives it. Counts therefore come back
        /// as long, which is why the asserts use 0L and 2L, and GROUP_CONCAT comes back as a
        /// comma-separated string.
        /// </summary>
        private static object Scalar(string file, string sql)
        {
            using (var database = new SqliteConnection("Data Source=" + file))
            using (var command = new SqliteCommand(sql, database))
            {
                database.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Packs the SQLite file as the entry embedded/DB1 of a new zip archive with a .dwg name.
        /// The host reads the slave database from that entry.
        /// </summary>
        private static string NewDrawing(string sqliteFile)
        {
            var drawing = Path.Combine(Path.GetTempPath(), "h056_" + Path.GetRandomFileName() + ".dwg");
            using (var archive = ZipFile.Open(drawing, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(sqliteFile, "embedded/DB1");
            }
            return drawing;
        }

        /// <summary>The database embedded in the drawing now, extracted to a file.</summary>
        private static string DrawingDatabase(string drawing)
        {
            // ExtractToFile will not overwrite an existing file, so each read gets a new random
            // name and shows the archive as the last run left it.
            var file = Path.Combine(Path.GetTempPath(), "h056_" + Path.GetRandomFileName() + ".sqlite");
            using (var archive = ZipFile.OpenRead(drawing))
            {
                archive.GetEntry("embedded/DB1").ExtractToFile(file);
            }
            return file;
        }

        /// <summary>
        /// The assembly that holds SyncFeatureRules is loaded before Start, so its plug-ins are
        /// present for the document.
        /// </summary>
        private HostSession OpenHost(string documentFile)
        {
            var session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(SyncFeatureRules).Assembly.Location });
            session.Start(documentFile);
            return session;
        }

        [Fact]
        public void BatchTransferCopiesTheMasterIntoTheDrawing()
        {
            // The drawing has the sync tables but no features, which is the state a transfer
            // accepts.
            var drawing = NewDrawing(NewSqliteFile(Slave + SyncTables));
            OpenHost(NewSqliteFile(Master)).RunBatchClient(new[] { "BatchStart", "Action=Transfer", "ConnectionSQLite=" + drawing });

            Assert.Contains("transfer success", output.ToString());
            var slave = DrawingDatabase(drawing);
            // Joining on FID_VALVE shows that both pipes still reach their valve, whatever FIDs
            // the drawing gave them.
            Assert.Equal("Pipe A|Valve A,Pipe B|Valve A", Scalar(slave, "SELECT GROUP_CONCAT(p.NAME || '|' || v.NAME) FROM WA_PIPE p JOIN WA_VALVE v ON v.FID = p.FID_VALVE"));
            // The domain entries of the master replace those of the copy.
            Assert.Equal("PE,Steel", Scalar(slave, "SELECT GROUP_CONCAT(VALUE) FROM WA_MATERIAL_TBD"));
        }

        [Fact]
        public void BatchTransferRefusesADrawingThatHoldsFeatures()
        {
            var drawing = NewDrawing(NewSqliteFile(Slave + SyncTables + "INSERT INTO WA_PIPE VALUES (5, 'CH000000000PIPE9', 'Local', NULL);"));
            OpenHost(NewSqliteFile(Master)).RunBatchClient(new[] { "BatchStart", "Action=Transfer", "ConnectionSQLite=" + drawing });

            Assert.Contains("transfer failed", output.ToString());
            // The refused drawing still holds its own pipe, so nothing was written over it.
            Assert.Equal("Local", Scalar(DrawingDatabase(drawing), "SELECT GROUP_CONCAT(NAME) FROM WA_PIPE"));
        }

        [Fact]
        public void BatchRefusesAnUnknownAction()
        {
            OpenHost(NewSqliteFile(Master)).RunBatchClient(new[] { "BatchStart", "Action=Upload", "ConnectionSQLite=none.dwg" });

            Assert.Contains("Invalid Action", output.ToString());
        }

        [Fact]
        public void BatchMergeBringsANewFeatureOfTheDrawingToTheMaster()
        {
            // Pipe C exists only in the drawing. It has a TYPE 1 record under the slave's class ID
            // 21 and an empty hash, because an insert has no earlier state. It points to valve 1,
            // the drawing's copy of valve 100.
            var drawing = NewDrawing(NewSqliteFile(SlaveCopy +
                "INSERT INTO WA_PIPE VALUES (4, 'CH000000000PIPE3', 'Pipe C', 1);" +
                "INSERT INTO OI_SYNCHRO (FID, FEATURE_CLASS_ID, FEATURE_OID, HASH_ORIGINAL, TYPE) VALUES (4, 21, 'CH000000000PIPE3', '', 1);"));
            var master = NewSqliteFile(Master);
            OpenHost(master).RunBatchClient(new[] { "BatchStart", "Action=Merge", "ConnectionSQLite=" + drawing });

            Assert.Contains("merge success", output.ToString());
            // The relation to the valve is given the master's FID of the valve with the same OID.
            Assert.Equal("Pipe C|100", Scalar(master, "SELECT NAME || '|' || FID_VALVE FROM WA_PIPE WHERE ILI2_OID = 'CH000000000PIPE3'"));
            // The merged record is removed, which leaves the drawing's OI_SYNCHRO empty.
            Assert.Equal(0L, Scalar(DrawingDatabase(drawing), "SELECT COUNT(*) FROM OI_SYNCHRO"));
        }

        /// <summary>Records the update of the slave's pipe as the before-update rule does, then writes it.</summary>
        private static void UpdatePipe(string slave, long fid, string name)
        {
            // The rule sees the row before the SQL update, so the hash it stores covers the values
            // the master also holds.
            using (var connection = new TBConnection(slave))
            {
                var pipe = connection.FeatureClasses["WA_PIPE"].GetFeature(fid);
                new SyncFeatureRules().GB_OI_DataSync_BU(new[] { new FeatureCancelEventArgs(pipe) });
            }
            Execute(slave, $"UPDATE WA_PIPE SET NAME = '{name}' WHERE FID = {fid}");
        }

        [Fact]
        public void BatchMergeLeavesAFeatureChangedOnBothSides()
        {
            var slave = NewSqliteFile(SlaveCopy);
            UpdatePipe(slave, 2, "Pipe A edited");
            UpdatePipe(slave, 3, "Pipe B edited");
            // After the copy was made, the master changes only Pipe B.
            var master = NewSqliteFile(Master + "UPDATE WA_PIPE SET NAME = 'Pipe B changed in master' WHERE FID = 201;");
            var drawing = NewDrawing(slave);

            OpenHost(master).RunBatchClient(new[] { "BatchStart", "Action=Merge", "ConnectionSQLite=" + drawing });

            // Pipe B was changed on both sides since the copy was made: the conflict is not merged
            // and its record stays for a later run.
            Assert.Equal("Pipe A edited,Pipe B changed in master", Scalar(master, "SELECT GROUP_CONCAT(NAME) FROM WA_PIPE"));
            // Only the conflicting Pipe B keeps its record, because Pipe A's record went with its
            // merge.
            Assert.Equal("CH000000000PIPE2", Scalar(DrawingDatabase(drawing), "SELECT GROUP_CONCAT(FEATURE_OID) FROM OI_SYNCHRO"));
        }

        [Fact]
        public void BatchSyncMergesTheEditsAndCopiesTheMasterBack()
        {
            var slave = NewSqliteFile(SlaveCopy);
            UpdatePipe(slave, 2, "Pipe A edited");
            // Here only the master touches Pipe B, so there is no conflict: Pipe A comes from the
            // drawing and Pipe B from the master.
            var master = NewSqliteFile(Master + "UPDATE WA_PIPE SET NAME = 'Pipe B changed in master' WHERE FID = 201;");
            var drawing = NewDrawing(slave);

            OpenHost(master).RunBatchClient(new[] { "BatchStart", "Action=Sync", "ConnectionSQLite=" + drawing });

            Assert.Contains("synchronization success", output.ToString());
            Assert.Equal("Pipe A edited,Pipe B changed in master", Scalar(master, "SELECT GROUP_CONCAT(NAME) FROM WA_PIPE"));
            Assert.Equal("Pipe A edited,Pipe B changed in master", Scalar(DrawingDatabase(drawing), "SELECT GROUP_CONCAT(NAME) FROM WA_PIPE"));
        }

        [Fact]
        public void BatchMergeTakesBackAnEditOfTheDrawingThatTheTransferMade()
        {
            var master = NewSqliteFile(Master);
            var drawing = NewDrawing(NewSqliteFile(Slave + SyncTables));
            var host = OpenHost(master);
            host.RunBatchClient(new[] { "BatchStart", "Action=Transfer", "ConnectionSQLite=" + drawing });
            var slave = DrawingDatabase(drawing);
            // The transfer chose the drawing's FIDs, so the pipe is found by its OID.
            UpdatePipe(slave, Convert.ToInt64(Scalar(slave, "SELECT FID FROM WA_PIPE WHERE ILI2_OID = 'CH000000000PIPE1'")), "Pipe A edited");

            // The first archive still holds the unedited copy, so the edited database is packed
            // into a new drawing.
            host.RunBatchClient(new[] { "BatchStart", "Action=Merge", "ConnectionSQLite=" + NewDrawing(slave) });

            // The drawing's valve and pipes have FIDs of their own (one sequence), which the merge keys its relations by.
            Assert.Contains("merge success", output.ToString());
            Assert.Equal("Pipe A edited,Pipe B", Scalar(master, "SELECT GROUP_CONCAT(NAME) FROM WA_PIPE"));
        }

        [Fact]
        public void BatchMergeDeletesInTheMasterAPipeDeletedInTheDrawing()
        {
            var slave = NewSqliteFile(SlaveCopy);
            using (var connection = new TBConnection(slave))
            {
                // The before-delete rule is given the class and a FID rather than a feature, and
                // it runs before the row is deleted.
                new SyncFeatureRules().GB_OI_DataSync_BD(new[] { new FidCancelEventArgs(connection.FeatureClasses["WA_PIPE"], 3) });
            }
            Execute(slave, "DELETE FROM WA_PIPE WHERE FID = 3");
            var master = NewSqliteFile(Master);
            var drawing = NewDrawing(slave);

            OpenHost(master).RunBatchClient(new[] { "BatchStart", "Action=Merge", "ConnectionSQLite=" + drawing });

            Assert.Contains("merge success", output.ToString());
            // Pipe B, master FID 201, is gone; it was matched through the OID recorded for the
            // drawing's FID 3.
            Assert.Equal("Pipe A", Scalar(master, "SELECT GROUP_CONCAT(NAME) FROM WA_PIPE"));
            Assert.Equal(0L, Scalar(DrawingDatabase(drawing), "SELECT COUNT(*) FROM OI_SYNCHRO"));
        }

        [Fact]
        public void FeatureRulesRecordTheEditsOfTheSlave()
        {
            var slave = NewSqliteFile(SlaveCopy);
            using (var connection = new TBConnection(slave))
            {
                var rules = new SyncFeatureRules();
                var pipes = connection.FeatureClasses["WA_PIPE"];
                // The new pipe takes FID 4, the next after the copy's 3, as the insert record
                // shows.
                var added = pipes.CreateFeature();
                added.Attributes["ILI2_OID"].Value = "CH000000000PIPE3";
                rules.GB_OI_DataSync_BI(new[] { new FeatureCancelEventArgs(added) });
                rules.GB_OI_DataSync_BU(new[] { new FeatureCancelEventArgs(pipes.GetFeature(2)) });
                rules.GB_OI_DataSync_BD(new[] { new FidCancelEventArgs(pipes, 3) });
            }

            Assert.Equal("4:1,2:2,3:3", Scalar(slave, "SELECT GROUP_CONCAT(FID || ':' || TYPE) FROM OI_SYNCHRO"));
            // Only the update and delete records carry a 32-character hash. The two hashes differ
            // because pipes 2 and 3 hold different values.
            Assert.Equal(2L, Scalar(slave, "SELECT COUNT(DISTINCT HASH_ORIGINAL) FROM OI_SYNCHRO WHERE TYPE > 1 AND LENGTH(HASH_ORIGINAL) = 32"));
        }

        [Fact]
        public void AnEditPassesOverARecordOfAClassTheDrawingNoLongerHas()
        {
            // The existing record shares FID 2 but names class 30, which the slave's TB_DICTIONARY
            // does not hold.
            var slave = NewSqliteFile(SlaveCopy + "INSERT INTO OI_SYNCHRO (FID, FEATURE_CLASS_ID, FEATURE_OID, HASH_ORIGINAL, TYPE) VALUES (2, 30, 'CH00000000GONE1', '', 2);");
            using (var connection = new TBConnection(slave))
            {
                new SyncFeatureRules().GB_OI_DataSync_BU(new[] { new FeatureCancelEventArgs(connection.FeatureClasses["WA_PIPE"].GetFeature(2)) });
            }

            // The rule leaves that record as it is and adds its own for class 21, so records are
            // told apart by class as well as by FID.
            Assert.Equal("30:2,21:2", Scalar(slave, "SELECT GROUP_CONCAT(FEATURE_CLASS_ID || ':' || TYPE) FROM OI_SYNCHRO"));
        }

        [Fact]
        public void DeletingAnAddedFeatureLeavesNoRecordAndADeletedUpdateKeepsItsHash()
        {
            // Pipe 5 has no OID yet, so its record has none either.
            var slave = NewSqliteFile(SlaveCopy + "INSERT INTO WA_PIPE VALUES (4, 'CH000000000PIPE3', 'Pipe C', 1), (5, NULL, 'Pipe D', 1);");
            using (var connection = new TBConnection(slave))
            {
                var rules = new SyncFeatureRules();
                var pipes = connection.FeatureClasses["WA_PIPE"];
                rules.GB_OI_DataSync_BI(new[] { new FeatureCancelEventArgs(pipes.GetFeature(4)), new FeatureCancelEventArgs(pipes.GetFeature(5)) });
                // Deleting a feature whose record is an insert removes that record, so nothing of
                // pipes 4 and 5 remains.
                rules.GB_OI_DataSync_BD(new[] { new FidCancelEventArgs(pipes, 4), new FidCancelEventArgs(pipes, 5) });
                rules.GB_OI_DataSync_BU(new[] { new FeatureCancelEventArgs(pipes.GetFeature(2)) });
            }
            var hash = Scalar(slave, "SELECT HASH_ORIGINAL FROM OI_SYNCHRO WHERE FID = 2");
            Execute(slave, "UPDATE WA_PIPE SET NAME = 'edited' WHERE FID = 2");
            using (var connection = new TBConnection(slave))
            {
                // The later delete turns the update record into TYPE 3 and keeps the hash from
                // before the edit, not a hash of the edited row.
                new SyncFeatureRules().GB_OI_DataSync_BD(new[] { new FidCancelEventArgs(connection.FeatureClasses["WA_PIPE"], 2) });
            }

            Assert.Equal("2:3", Scalar(slave, "SELECT GROUP_CONCAT(FID || ':' || TYPE) FROM OI_SYNCHRO"));
            Assert.Equal(hash, Scalar(slave, "SELECT HASH_ORIGINAL FROM OI_SYNCHRO"));
        }

        [Fact]
        public void DataModelUpdateCreatesTheTablesAndGivesTheSlaveTheRules()
        {
            // The slave is the host's document, while the master is a bare connection outside the
            // host.
            var slave = OpenHost(NewSqliteFile(Slave)).Document.Connection;
            var master = new TBConnection(NewSqliteFile(Schema + "INSERT INTO TB_SETTINGS VALUES ('OI_SYNC', 'OI_SYNC_CONNECTIONTYPE', '1', 'ALL');"));

            // Neither SQL creates the sync tables, so any found afterwards were made by Update.
            new DataModelUpdatePlugIn().Update(new DocumentStructure(slave));
            new DataModelUpdatePlugIn().Update(new DocumentStructure(master));

            Assert.True(slave.ExistsTable("OI_SYNCHRO") && slave.ExistsTable("OI_HISTORY") && master.ExistsTable("OI_SYNCHRO"));
            // The rule names are sorted so the check does not depend on the order in which the
            // rules were attached.
            Assert.Equal(new[] { "GB_OI_DataSync_BD", "GB_OI_DataSync_BI", "GB_OI_DataSync_BU" }, slave.FeatureClasses["WA_PIPE"].RuleBases.Select(r => r.RuleDef.Name).OrderBy(n => n));
            Assert.Empty(master.RuleBases);
        }

        [Fact]
        public void DocumentPlugInAddsTheSynchronizationMenuItem()
        {
            var document = OpenHost(NewSqliteFile(Slave)).Document;
            var plugIn = new DataSyncDocumentPlugIn { Document = document };

            plugIn.OnInitMenus(document, new MenusEventArgs(document.ContextMenus));

            // The root item under the document context menu must hold exactly the one
            // synchronization entry.
            var root = BELDERIX.IM.Data.Transfer.Core.UI.ContextMenu.GetRootDocumentContextMenu(document.ContextMenus.Item(DocumentContextMenuType.DocumentContextMenu));
            Assert.Equal(new[] { "Map Synchronization" }, root.MenuItems.OfType<MenuItem>().Select(i => i.Text));
        }
    }
}
