/*
 * Tests the model data import, which copies features from a source connection into the document
 * the host has open. Features with the same ILI2_OID are matched and FID references are rewritten
 * to target FIDs. Each test starts the session on a new target file, usually built from Schema.
 * The source is opened directly as a TBConnection on another SQLite file, or through the
 * connection controller from a drawing. The ImportController runs synchronously with a
 * command-line progress. The ResultStatus and SQL queries on the target show the outcome.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Belderix.Host;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Tools.Core.Database;
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Core.Workflow;
using BELDERIX.IM.Data.Tools.Import;
using BELDERIX.IM.Data.Tools.Import.Controllers;
using BELDERIX.IM.Data.Tools.Import.DocumentPlugIns;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.Data.Tools.Import.Tests
{
    public class DataToolsImportTests
    {
        // Two classes of the same model in source and target: valves refer to their pipe.
        private const string Schema =
            "CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, READ_ONLY INTEGER, TOPIC_ID INTEGER);" +
            "INSERT INTO TB_DICTIONARY VALUES (10, 'WA_PIPE', 0, 1), (11, 'WA_VALVE', 0, 1);" +
            "CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, ILI2_OID VARCHAR(16), MATERIAL VARCHAR(20));" +
            "CREATE TABLE WA_VALVE (FID INTEGER PRIMARY KEY, ILI2_OID VARCHAR(16), FID_PIPE INTEGER REFERENCES WA_PIPE(FID));";

        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public DataToolsImportTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(DataImportDocumentPlugIn).Assembly.Location, GetType().Assembly.Location });
        }

        private static string NewSqliteFile(params string[] sql)
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite");
            using (var database = new SqliteConnection("Data Source=" + file))
            {
                database.Open();
                foreach (var statement in sql)
                {
                    using (var command = new SqliteCommand(statement, database))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            return file;
        }

        /// <summary>A drawing with the SQLite database embedded, as the import window's SQLite source opens it.</summary>
        private static string NewDrawing(string sqliteFile)
        {
            var drawing = Path.Combine(Path.GetTempPath(), "p055_" + Path.GetRandomFileName() + ".dwg");
            // Only the embedded entry is written; this drawing has no referenced database.
            using (var archive = ZipFile.Open(drawing, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(sqliteFile, "embedded/DB1");
            }
            return drawing;
        }

        /// <summary>
        /// Results are compared as text; Convert.ToString turns a null or DBNull result into an
        /// empty string.
        /// </summary>
        private static string Query(TBConnection connection, string sql)
        {
            using (var command = new SqliteCommand(sql, connection.Database))
            {
                return Convert.ToString(command.ExecuteScalar());
            }
        }

        /// <summary>The target is the document the host opened, as the import window takes it.</summary>
        private TBConnection OpenTarget(params string[] sql)
        {
            // Each call starts the one session on a new file.
            session.Start(NewSqliteFile(sql));
            return session.Document.Connection;
        }

        private static ResultStatus Run(TBConnection source, TBConnection target, bool checkOnly)
        {
            using (var logger = new Logger(WorkflowType.Export, "Import", true))
            {
                // Blocks on the import task so the test runs synchronously; checkOnly reads both
                // models without writing.
                return new ImportController(source, target, checkOnly).Run(logger, new ProgressDataCommandLine(false)).GetAwaiter().GetResult();
            }
        }

        [Fact]
        public void DataImportItemIsAddedToTheGisModelLayersContextMenu()
        {
            OpenTarget(Schema);
            // The licence server stand-in refuses, so the plug-in is attached as past the check.
            session.DocumentPlugIns.Add(new DataImportDocumentPlugIn { Document = session.Document });

            Assert.True(session.Execute("DOCMENU GISModelLayers"), output.ToString());

            Assert.Contains("Menu GISModelLayers: Import industry model, Import industry model/Import data from model", output.ToString());
        }

        [Fact]
        public void CheckReadsBothModelsAndWritesNothing()
        {
            var target = OpenTarget(Schema);
            var source = new TBConnection(NewSqliteFile(Schema, "INSERT INTO WA_PIPE VALUES (1, 'P1', 'PE')"));

            Assert.Equal(ResultStatus.Success, Run(source, target, checkOnly: true));
            // The check left the target's WA_PIPE empty.
            Assert.Equal("0", Query(target, "SELECT COUNT(*) FROM WA_PIPE"));
        }

        [Fact]
        public void ImportInsertsNewFeaturesUpdatesThoseOfTheSameOidAndRelinksRelations()
        {
            // The target already has P1 as FID 7. The source has P1 and P2 as FIDs 1 and 2, and a
            // valve V1 on source pipe 2.
            var target = OpenTarget(Schema, "INSERT INTO WA_PIPE VALUES (7, 'P1', 'steel')");
            var drawing = NewDrawing(NewSqliteFile(Schema,
                "INSERT INTO WA_PIPE VALUES (1, 'P1', 'PE'), (2, 'P2', 'PVC')",
                "INSERT INTO WA_VALVE VALUES (3, 'V1', 2)"));

            using (var controller = new ConnectionController())
            using (var source = controller.CreateFileConnection(drawing))
            {
                Assert.Equal(ResultStatus.Success, Run(source, target, checkOnly: false));
            }

            // P1 is updated in place at FID 7 from steel to PE. P2 is new and gets FID 8.
            Assert.Equal("7:PE,8:PVC", Query(target, "SELECT GROUP_CONCAT(FID || ':' || MATERIAL) FROM (SELECT * FROM WA_PIPE ORDER BY FID)"));
            // The valve refers to its pipe by the pipe's FID in the target.
            Assert.Equal("V1:8", Query(target, "SELECT ILI2_OID || ':' || FID_PIPE FROM WA_VALVE"));
        }

        [Fact]
        public void TheImportLogNamesEachClassWithTheCountOfItsFeatures()
        {
            var target = OpenTarget(Schema);
            var source = new TBConnection(NewSqliteFile(Schema, "INSERT INTO WA_PIPE VALUES (1, 'P1', 'PE'), (2, 'P2', 'PVC')"));

            string log;
            using (var logger = new Logger(WorkflowType.Export, "Import", true))
            {
                // The log path is taken inside the using and read only after the logger is
                // disposed.
                Assert.Equal(ResultStatus.Success, new ImportController(source, target, false).Run(logger, new ProgressDataCommandLine(false)).GetAwaiter().GetResult());
                log = logger.GetLogFilePath();
            }

            Assert.Contains("INFO   <ul><li>(WA_PIPE) Load 2 features</li></ul>", File.ReadAllText(log));
        }

        [Fact]
        public void FeatureRulesAreSuspendedWhileImportingAndActiveAfterwards()
        {
            var target = OpenTarget(Schema);
            // The host command attaches rule TEST_Lock to WA_PIPE; on failure the assertion shows
            // the host's output.
            Assert.True(session.Execute("FEATURERULE WA_PIPE TEST_Lock"), output.ToString());
            var source = new TBConnection(NewSqliteFile(Schema, "INSERT INTO WA_PIPE VALUES (1, 'P1', 'PE')"));

            Assert.Equal(ResultStatus.Success, Run(source, target, checkOnly: false));

            Assert.Equal("1", Query(target, "SELECT COUNT(*) FROM WA_PIPE"));
            // The pipe was written while the rule existed, and the rule is active again after the
            // run.
            Assert.True(target.RuleBases.Single().Active);
        }

        [Fact]
        public void CircularRelationIsSetOnceTheFeatureItPointsToIsWritten()
        {
            // FID_NEXT refers to WA_PIPE itself, and the dictionary stays empty.
            const string pipes = "CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, ILI2_OID VARCHAR(16), FID_NEXT INTEGER REFERENCES WA_PIPE(FID));" +
                "CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, READ_ONLY INTEGER, TOPIC_ID INTEGER)";
            // P0 takes FID 7, so the source pipes 1 and 2 become 8 and 9.
            var target = OpenTarget(pipes, "INSERT INTO WA_PIPE VALUES (7, 'P0', NULL)");
            var source = new TBConnection(NewSqliteFile(pipes, "INSERT INTO WA_PIPE VALUES (1, 'P1', 2), (2, 'P2', NULL)"));

            Assert.Equal(ResultStatus.Success, Run(source, target, checkOnly: false));

            // The first pipe was written before the one it points to had its FID in the target.
            Assert.Equal("P1:9", Query(target, "SELECT ILI2_OID || ':' || FID_NEXT FROM WA_PIPE WHERE FID = 8"));
        }

        [Fact]
        public void ImportIntoTheSameDatabaseIsAborted()
        {
            var target = OpenTarget(Schema);

            // Source and target are the same connection.
            Assert.Equal(ResultStatus.Abortion, Run(target, target, checkOnly: false));
        }

        [Fact]
        public void TargetOnlyAttributeThatTakesNoNullAbortsBeforeAnythingIsWritten()
        {
            // Only the target has STATUS, and it takes no NULL, so the source cannot fill it.
            var target = OpenTarget(Schema.Replace("MATERIAL VARCHAR(20))", "MATERIAL VARCHAR(20), STATUS INTEGER NOT NULL)"));
            var source = new TBConnection(NewSqliteFile(Schema, "INSERT INTO WA_PIPE VALUES (1, 'P1', 'PE')"));

            Assert.Equal(ResultStatus.Abortion, Run(source, target, checkOnly: false));
            // The check happens before any write, so the target stays empty.
            Assert.Equal("0", Query(target, "SELECT COUNT(*) FROM WA_PIPE"));
        }

        [Fact]
        public void FeatureWhoseOidIsNotUniqueInTheTargetIsNotWritten()
        {
            // P1 appears twice in the target, so no single target feature matches it.
            var target = OpenTarget(Schema, "INSERT INTO WA_PIPE VALUES (7, 'P1', 'steel'), (8, 'P1', 'cast iron')");
            var source = new TBConnection(NewSqliteFile(Schema, "INSERT INTO WA_PIPE VALUES (1, 'P1', 'PE'), (2, 'P2', 'PVC')"));

            Assert.Equal(ResultStatus.Error, Run(source, target, checkOnly: false));
            // The two P1 rows keep their values while P2 is still inserted; the status is Error,
            // not Abortion.
            Assert.Equal("steel,cast iron,PVC", Query(target, "SELECT GROUP_CONCAT(MATERIAL) FROM (SELECT * FROM WA_PIPE ORDER BY FID)"));
        }
    }
}
