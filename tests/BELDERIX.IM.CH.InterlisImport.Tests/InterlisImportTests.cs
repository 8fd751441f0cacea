/*
 * Tests the INTERLIS import part against a host session whose document is filled from an embedded
 * SQL script. It covers files stored in document tables by type, import projects with their
 * settings and error rows, and the lazy character and token streams that feed the ILI lexer. The
 * constructor loads the part, starts the session and runs the script before any test touches the
 * connection, so every fact starts from the same rows. The stream tests step through LA, LT,
 * Consume, Mark, Release, Rewind and Seek, and check index, line and column after each move.
 */
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.InterlisImport.API;
using BELDERIX.IM.CH.InterlisImport.ILI;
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
        /// <summary>
        /// The session's console output goes to a StringWriter that no test in this class reads.
        /// </summary>
        private readonly HostSession session = new HostSession(new StringWriter());

        public InterlisImportTests()
        {
            session.LoadAssemblies(new[] { typeof(TableFileStorageStream).Assembly.Location });
            // A null path gives no document file, so the script below creates the tables the tests
            // read.
            session.Start(null);
            // The whole script runs as one command; if any statement fails, the constructor throws
            // and every test of the class fails.
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Read on each use, so it follows the session's current document.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void StoredFilesAreFoundByTheirTypeReadBackAndDeleted()
        {
            // Two files of different types are written so that the lookups below show FindFiles
            // filtering by FileType; the handle of the first is kept for the delete.
            var ili = TableFileStorageStream.WriteFile(Connection, "Model.ili", FileType.InterlisStructure, "TRANSFER Model;", true);
            TableFileStorageStream.WriteFile(Connection, "Model.tbm", FileType.TopobaseMapping, "TOPIC A", true);

            var models = TableFileStorageStream.FindFiles(Connection, FileType.InterlisStructure);
            Assert.Equal(new[] { "Model.ili" }, models.Select(f => f.FileName));
            // ReadFile takes the found entry, not a file name, and gives back the text exactly as
            // it was written.
            Assert.Equal("TRANSFER Model;", TableFileStorageStream.ReadFile(models[0]));
            Assert.Equal("TOPIC A", TableFileStorageStream.ReadFile(TableFileStorageStream.FindFiles(Connection, FileType.TopobaseMapping).Single()));

            // After the delete the structure type has no file left, while the mapping file of the
            // other type is still found.
            TableFileStorageStream.DeleteFile(ili);

            Assert.Empty(TableFileStorageStream.FindFiles(Connection, FileType.InterlisStructure));
            Assert.Single(TableFileStorageStream.FindFiles(Connection, FileType.TopobaseMapping));
        }

        [Fact]
        public void ImportProjectsGiveTheirSettingsAndTheirErrors()
        {
            // Get without an id lists every project from the script; Assert.Equal checks both the
            // names and their order.
            var projects = IliImport.Get(Connection);
            Assert.Equal(new[] { "Gemeinde A", "Gemeinde B" }, projects.Select(p => p.Name));

            // Get with an id loads one project; project 1 has only its after-batch path set, so
            // FilepathBefore reads as null.
            var first = IliImport.Get(Connection, 1);
            Assert.Equal(@"C:\after.bat", first.FilepathAfter);
            Assert.Null(first.FilepathBefore);
            Assert.True(first.RunBatchAfter);
            Assert.True(first.ValidateDatafile);

            // The error rows of project 1 come in AttrFID order 77 then 78, and the count method
            // agrees with the list length.
            var errors = first.GetIliImportErrorss();
            Assert.Equal(new long?[] { 77, 78 }, errors.Select(e => e.AttrFID));
            Assert.Equal(2, first.GetIliImportErrorssCount());
            Assert.Equal("Ring not closed", errors[0].InvalidGeometryError);
            // Each error row leads back to its owning project through GetIliImport.
            Assert.Equal("Gemeinde A", errors[1].GetIliImport().Name);
        }

        [Fact]
        public void TheModelIsReadOneCharacterATokenWithTheTextsKeptBehindTheLazyStreams()
        {
            // As the import pages read a model: ILILexer over a LazyCharStream, read by a LazyTokenStream.
            var tokens = new LazyTokenStream(new ILILexer(new LazyCharStream(new StringReader("Bä;\r\n!! x\rEND."))), 1);
            // Each token is recorded as type:text@line,column, so one comparison covers kind, text
            // and position together.
            var read = new System.Collections.Generic.List<string>();
            // LA(1) looks ahead without consuming; the end-of-file token ends the loop and is not
            // recorded.
            while (tokens.LA(1) != Antlr.Runtime.TokenTypes.EndOfFile)
            {
                var token = tokens.LT(1);
                read.Add(token.Type + ":" + token.Text + "@" + token.Line + "," + token.CharPositionInLine);
                tokens.Consume();
            }

            // The lexer yields one token per character, the umlaut included; CR LF is one token
            // and a lone CR another, and after each the line rises by one and the column restarts
            // at 0.
            Assert.Equal(new[] { "5:B@1,0", "85:ä@1,1", "78:;@1,2", "83:\r\n@1,3", "71:!@2,0", "71:!@2,1", "84: @2,2",
                "53:x@2,3", "83:\r@2,4", "8:E@3,0", "17:N@3,1", "7:D@3,2", "77:.@3,3" }, read);
        }

        [Fact]
        public void RewindingToAnOuterMarkAfterAnInnerOneIsReleasedGivesBackEveryCharacterAndToken()
        {
            // A token's text taken up to 'e' lets the stream drop what lies behind the current character.
            var stream = new LazyCharStream(new StringReader("abcdef"));
            Assert.Equal("abcde", stream.Substring(0, 5));
            // Trace: outer is set at index 0 ('a'), inner at 1, inner is released at 2, and the
            // rewind from 3 must still return to 0.
            int outer = stream.Mark();
            stream.Consume();
            int inner = stream.Mark();
            stream.Consume();
            // Releasing the inner mark must leave the outer one in force; otherwise the characters
            // before index 1 could be dropped and the rewind could not reach 'a'.
            stream.Release(inner);
            stream.Consume();
            stream.Rewind(outer);

            var read = "";
            // Consume runs in the for's iterator after each read, so LA(1) sees a, b, c and d in
            // turn.
            for (int i = 0; i < 4; i++, stream.Consume())
                read += (char)stream.LA(1);
            Assert.Equal("abcd", read);

            // The same with the tokens, none of them kept behind the current one.
            var tokens = new LazyTokenStream(new ILILexer(new LazyCharStream(new StringReader("abcdef"))), 0);
            // The same mark sequence on tokens, where each letter of "abcdef" lexes to its own
            // token.
            outer = tokens.Mark();
            tokens.Consume();
            inner = tokens.Mark();
            tokens.Consume();
            tokens.Release(inner);
            tokens.Consume();
            tokens.Rewind(outer);

            read = "";
            for (int i = 0; i < 4; i++, tokens.Consume())
                read += tokens.LT(1).Text;
            Assert.Equal("abcd", read);
        }

        [Fact]
        public void SeekingAndSettingTheColumnMoveTheIndexAndTheColumnTogether()
        {
            var stream = new LazyCharStream(new StringReader("ab\ncdef"));
            for (int i = 0; i < 5; i++)
                stream.Consume();
            stream.Seek(4);
            Assert.Equal(new[] { 4, 2, 1, 'd' }, new[] { stream.Index, stream.Line, stream.CharPositionInLine, stream.LA(1) });
            stream.CharPositionInLine = 0;
            Assert.Equal(new[] { 3, 0, 'c' }, new[] { stream.Index, stream.CharPositionInLine, stream.LA(1) });

            // Cut sequences count in the column only, so the column lies ahead of the index.
            stream = new LazyCharStream(new StringReader("--ab")) { SequenceToCut = new int[] { '-' } };
            Assert.Equal('a', stream.LA(1));
            // Seek(1) moves one index past 'a' to 'b'; the two cut '-' characters are not counted
            // in the index.
            stream.Seek(1);
            Assert.Equal(new[] { 1, 'b' }, new[] { stream.Index, stream.LA(1) });
        }
    }
}
