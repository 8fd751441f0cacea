/*
 * Holds a whole mapping document and converts it to and from the quoted-name text format described
 * in the header. The document is a source and a target specification plus domain and topic
 * mappings, each kept by original name. Writing goes through ToTBM, which emits the header,
 * comments, source, target, domains and topics in that order and then writes an MD5 checksum of
 * the emitted text into the header's first line; Save sends that text to a file or writer. Load
 * reads the whole input once to recompute the checksum, then rewinds the same character stream and
 * passes it to TBMLexer and TBMParser, recording whether the checksum matched. Scan parses only
 * the source and target of files, so candidate files can be listed without loading them fully.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Autodesk.Map.IM.Collections.Generic;
using Antlr.Runtime;
using System.Security.Cryptography;

namespace BELDERIX.IM.CH.InterlisImport.Mapper {

    public class Mapping : MappingBase, IEquatable<Mapping>, ICloneable {

        private SourceSpecification source;
        private TargetSpecification target;
        /// <summary>
        /// Domains and topics live in separate trees, so a domain and a topic may share a name.
        /// Keys use the InvariantCulture comparer, which is case-sensitive: "Road" and "road" are
        /// different entries.
        /// </summary>
        private AVLTree<string, DomainMapping> domains;
        private AVLTree<string, TopicMapping> topics;
        /// <summary>
        /// Stays null for a mapping built in memory; Load sets it to the result of the checksum
        /// comparison, and Clone copies it.
        /// </summary>
        private bool? checksumVerified;

        /// <summary>
        /// Character offset of the 32 hex checksum digits within the rendered text. "//HEADER//"
        /// fills exactly the first 10 characters of the header, so the digits overwrite the slashes
        /// that follow it. Load reads the same 32 characters as the stored checksum and hashes
        /// slashes in their place, so both sides hash the same text.
        /// </summary>
        private static int checksumStart = 10;

        private const string header = @"//HEADER///////////////////////////////////////////////////////////////////////
//
// This is a Topobase Mapping file. It defines how to map data structures
// between a source and a Topobase document. This file may be edited manually;
// this comment should not be changed though. The format of the file is as
// follows:
//
// mapping   ::= [source] [target]
//               { domain | topic }
//
// source    ::= ""SOURCE"" ( name | ""UNKNOWN"" )
//
// target    ::= ""TARGET"" ( name | ""UNKNOWN"" )
//
// domain    ::= ""DOMAIN"" name  [ ""->"" mapped-name ]
//               ""END DOMAIN""
//
// topic     ::= ""TOPIC"" name [ ""->"" mapped-name ]
//               { domain | table }
//               ""END TOPIC""
//
// table     ::= ""TABLE"" name [ ""->"" mapped-name ]
//               [ ""PARENT"" table-name [ ""LABELING"" attribute-name ]]
//               { domain | attribute | value }
//               ""END TABLE""
//
// attribute ::= ""ATTRIBUTE"" name [ ""->"" mapped-name ]
//               [ ""DEFAULT"" literal ]
//
// value     ::= ""VALUE"" literal ""->"" mapped-name
//
// Names and literals can be arbitrary strings in single quotes. Backslashs
// and single quotes inside names and literals must be escaped with a
// backslash. Whitespace can be used arbitrarily to format the file. After two
// slashes, the rest of a line is considered a comment and parsing will
// continue on the next line.
//
///////////////////////////////////////////////////////////////////////////////";
        /// <summary>
        /// Given without a dot, because Scan builds the search pattern as "*." plus the extension.
        /// </summary>
        public const String DefaultExtension = "tbm";

        /// <summary>
        /// The two position-0 comments are attached to the source specification and are written
        /// before its line. Clone replaces source with a clone of the original, so a cloned mapping
        /// does not receive them twice.
        /// </summary>
        public Mapping() {
            this.source = new SourceSpecification();
            this.source.AddComment(new Comment(0, "Source and target are used to suggest mapping files to the user"));
            this.source.AddComment(new Comment(0, "automatically. They serve no other purpose."));
            this.target = new TargetSpecification();
            this.domains = new AVLTree<string, DomainMapping>(StringComparer.InvariantCulture);
            this.topics = new AVLTree<string, TopicMapping>(StringComparer.InvariantCulture);
        }

        public SourceSpecification Source {
            get { return this.source; }
            internal set { this.source = value; }
        }

        public TargetSpecification Target {
            get { return this.target; }
            internal set { this.target = value; }
        }

        public ICollection<DomainMapping> Domains {
            get { return this.domains.Values; }
        }

        /// <summary>
        /// Keyed by OriginalName. When Put returns false, the add fails with
        /// DuplicateDomainMappingException naming that original name.
        /// </summary>
        public void Add(DomainMapping domain) {
            if (!this.domains.Put(domain.OriginalName, domain))
                throw new DuplicateDomainMappingException(domain.OriginalName);
        }

        /// <summary>
        /// Overloaded on the out type, so the caller picks the domain or the topic tree by the
        /// variable it passes.
        /// </summary>
        public bool TryGetValue(string name, out DomainMapping domain) {
            return this.domains.TryGetValue(name, out domain);
        }

        public bool RemoveDomain(string name) {
            return this.domains.Remove(name);
        }

        public ICollection<TopicMapping> Topics {
            get { return this.topics.Values; }
        }

        /// <summary>
        /// Same duplicate rule as for domains, but topics are checked only against other topics.
        /// </summary>
        public void Add(TopicMapping topic) {
            if (!this.topics.Put(topic.OriginalName, topic))
                throw new DuplicateTopicMappingException(topic.OriginalName);
        }

        public bool TryGetValue(string name, out TopicMapping topic) {
            return this.topics.TryGetValue(name, out topic);
        }

        public bool RemoveTopic(string name) {
            return this.topics.Remove(name);
        }

        /// <summary>
        /// FileMode.Create replaces any existing file, and FileShare.Read lets other readers open
        /// it while it is written. The text is encoded as UTF-8 through a buffered stream, and the
        /// using blocks flush it before the file closes.
        /// </summary>
        public void Save(FileInfo file) {
            if (file == null) throw new ArgumentNullException("file");
            using (FileStream fileStream = file.Open(FileMode.Create, FileAccess.Write, FileShare.Read)) {
                using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                    using (StreamWriter textWriter = new StreamWriter(bufferedStream, Encoding.UTF8)) {
                        this.Save(textWriter);
                    }
                    bufferedStream.Close();
                }
                fileStream.Close();
            }
        }

        /// <summary>
        /// Renders the full document with its checksum through ToTBM and writes it to the writer
        /// one character at a time. Flushing and closing are left to the caller.
        /// </summary>
        public void Save(TextWriter writer) {
            if (writer == null) throw new ArgumentNullException("writer");
            StringBuilder sb = this.ToTBM();
            for (int i = 0; i < sb.Length; i++)
                writer.Write(sb[i]);
        }

        /// <summary>
        /// True only when the source, the target, every domain and every topic all report a null
        /// mapping. With no domains or topics, only the source and target decide the result.
        /// </summary>
        public override bool IsNullMapping {
            get {
                if (!(source.IsNullMapping && target.IsNullMapping))
                    return false;
                foreach (DomainMapping domain in domains.Values) {
                    if (!domain.IsNullMapping)
                        return false;
                }
                foreach (TopicMapping topic in topics.Values) {
                    if (!topic.IsNullMapping)
                        return false;
                }
                return true;
            }
        }

        public bool? ChecksumVerified {
            get { return this.checksumVerified; }
        }

        /// <summary>
        /// start marks where this document begins in sb; both the hashed range and the checksum
        /// offset count from it. The checksum is computed only after the final newline handling,
        /// because any later change to the text would no longer match the digits.
        /// </summary>
        protected internal override void ToTBM(StringBuilder sb, string indention, int level) {
            int start = sb.Length;
            sb.AppendLine(header);
            sb.AppendLine();
            sb.AppendLine();
            // The two blank lines after the leading comments are added only when
            // AppendCommentsForTMB actually wrote something, which is detected by the length
            // change.
            int oldLength = sb.Length;
            base.AppendCommentsForTMB(sb, indention, level, 0, 1);
            if (sb.Length != oldLength) {
                sb.AppendLine();
                sb.AppendLine();
            }
            source.ToTBM(sb, indention, level);
            target.ToTBM(sb, indention, level);
            // One blank line separates the target from whatever follows. Domains get an extra
            // blank line as a block, and each topic gets its own.
            if (domains.Count != 0 || topics.Count != 0)
                sb.AppendLine();
            if (domains.Count != 0) {
                sb.AppendLine();
                foreach (DomainMapping domain in domains.Values)
                    domain.ToTBM(sb, indention, level);
            }
            foreach (TopicMapping topic in topics.Values) {
                sb.AppendLine();
                topic.ToTBM(sb, indention, level);
            }
            sb.AppendLine();
            // Writes the trailing position-1 comments. With maxPosition 1 the helper removes its
            // own last newline; when it writes nothing, the AppendLine above is undone instead, so
            // the output ends the same way in both cases.
            oldLength = sb.Length;
            base.AppendCommentsForTMB(sb, indention, level, 1, 1);
            if (oldLength == sb.Length)
                sb.Length -= System.Environment.NewLine.Length;

            // update checksum
            MD5 md5 = new MD5CryptoServiceProvider();
            using (MemoryStream memoryStream = new MemoryStream()) {
                using (StreamWriter textWriter = new StreamWriter(memoryStream, Encoding.UTF8)) {
                    for (int i = start; i < sb.Length; i++)
                        textWriter.Write(sb[i]);
                    textWriter.Flush();
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    byte[] buffer = md5.ComputeHash(memoryStream);
                    int j = start + checksumStart;
                    for (int i = 0; i < buffer.Length; i++) {
                        int bits = (buffer[i] >> 4) & 0xf;
                        sb[j++] = "0123456789abcdef"[bits];
                        bits = buffer[i] & 0xf;
                        sb[j++] = "0123456789abcdef"[bits];
                    }
                }
            }
        }

        /// <summary>
        /// The StreamReader looks for a byte-order mark and otherwise decodes as UTF-8. The parsed
        /// mapping is returned after the reader and streams are closed.
        /// </summary>
        public static Mapping Load(FileInfo file) {
            if (file == null)
                throw new ArgumentNullException("file");
            using (FileStream fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read)) {
                using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                    Mapping mapping;
                    using (StreamReader textReader = new StreamReader(bufferedStream, Encoding.UTF8, true)) {
                        mapping = Load(textReader);
                        textReader.Close();
                    }
                    bufferedStream.Close();
                    return mapping;
                }
            }
        }

        /// <summary>
        /// The input is read twice through one LazyCharStream: first by hand for the checksum,
        /// then, after rewinding, by the lexer. checksumVerified is declared outside the try so the
        /// catch block can report whether the input was altered.
        /// </summary>
        public static Mapping Load(TextReader reader) {
            if (reader == null)
                throw new ArgumentNullException("reader");

            LazyTokenStream tokenStream = null;
            bool? checksumVerified = null;
            try {
                // load the file without a lexer and parser, so we can calculate the checksum
                LazyCharStream charStream = new LazyCharStream(reader);
                // The mark is taken before any character is consumed, so Rewind later returns to
                // the very first character.
                int markedPos = charStream.Mark();

                StringBuilder checksumFromFile = new StringBuilder();
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] buffer;
                using (MemoryStream memoryStream = new MemoryStream()) {
                    using (StreamWriter textWriter = new StreamWriter(memoryStream, Encoding.UTF8)) {
                        int i = 0;
                        while (true) {
                            int chr = charStream.LA(1);
                            if (chr == CharStreamConstants.EndOfFile)
                                break;
                            char c = (char) chr;
                            // Characters 10 to 41 of the input are collected as the stored
                            // checksum and replaced by '/' in the hashed text. This matches how
                            // ToTBM hashed the text before writing the digits. Input shorter than
                            // 42 characters yields fewer than 32 collected characters.
                            if (checksumStart <= i && i < checksumStart + 32) {
                                checksumFromFile.Append(c);
                                c = '/';
                            }
                            textWriter.Write(c);
                            charStream.Consume();
                            i++;
                        }
                        textWriter.Flush();
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        buffer = md5.ComputeHash(memoryStream);
                    }
                }

                // Starts as true and becomes false on the first mismatch. A digit missing because
                // the input is short, or an uppercase hex digit, both fail the check, since only
                // lowercase digits are generated.
                checksumVerified = true;
                int index = 0;
                for (int i = 0; i < buffer.Length; i++) {
                    int bits = (buffer[i] >> 4) & 0xf;
                    if (index >= checksumFromFile.Length || checksumFromFile[index++] != "0123456789abcdef"[bits]) {
                        checksumVerified = false;
                        break;
                    }
                    bits = buffer[i] & 0xf;
                    if (index >= checksumFromFile.Length || checksumFromFile[index++] != "0123456789abcdef"[bits]) {
                        checksumVerified = false;
                        break;
                    }
                }

                // now actually load the file
                charStream.Rewind(markedPos);
                // The lexer reads from the rewound stream, so parsing sees the original text with
                // the stored digits, not the slashes substituted for hashing.
                tokenStream = new LazyTokenStream(new TBMLexer(charStream), 1);
                TBMParser tbmParser = new TBMParser(tokenStream);
                Mapping mapping = tbmParser.mapping();

                mapping.checksumVerified = checksumVerified;
                return mapping;
            }
            catch (ParsingException pe) {
                // Null when the checksum step never finished; otherwise true when the checksum did
                // not match. The error position is then taken from the last consumed token when
                // the exception has none (-1). Any failure while doing so, such as when
                // tokenStream was never created, is ignored so that the original exception is
                // rethrown unchanged.
                pe.InputIsTainted = !checksumVerified.HasValue ? new bool?() : !checksumVerified.Value;
                try {
                    IToken lastToken = tokenStream.LT(-1);
                    if (pe.Line == -1)
                        pe.Line = lastToken.Line;
                    if (pe.Column == -1)
                        pe.Column = lastToken.CharPositionInLine + 1;
                }
                catch {
                }
                throw;
            }
        }

        /// <summary>
        /// The name check after GetFiles removes files whose extension only begins with the
        /// requested one. The list is then parsed by Scan(IEnumerable&lt;FileInfo&gt;).
        /// </summary>
        public static IList<MappingFileInformation> Scan(DirectoryInfo directory, string extension, bool recursive) {
            if (directory == null) throw new ArgumentNullException("directory");
            if (extension == null) throw new ArgumentNullException("extension");
            FileInfo[] files = directory.GetFiles(string.Format("*.{0}", extension), recursive ? SearchOption.AllDirectories
                                                                                               : SearchOption.TopDirectoryOnly);
            List<FileInfo> filteredFiles = new List<FileInfo>();
            foreach (FileInfo file in files) {
                // DirectoryInfo.GetFiles returns ["foo.tbm2"] with a search pattern of "*.tbm"
                if (file.Name.EndsWith(extension, StringComparison.InvariantCultureIgnoreCase))
                    filteredFiles.Add(file);
            }
            return Scan(filteredFiles);
        }

        [Autodesk.Map.IM.Exception.DelegationMethod]
        public static IList<MappingFileInformation> Scan(DirectoryInfo directory, bool recursive) {
            return Scan(directory, DefaultExtension, recursive);
        }        

        /// <summary>
        /// A file that fails to parse gives null from Scan(FileInfo) and is left out, so the result
        /// can be shorter than the input. Input/output errors are not caught and propagate.
        /// </summary>
        public static IList<MappingFileInformation> Scan(IEnumerable<FileInfo> files) {
            if (files == null) throw new ArgumentNullException("files");
            List<MappingFileInformation> result = new List<MappingFileInformation>();
            foreach (FileInfo file in files) {
                MappingFileInformation info = Mapping.Scan(file);
                if (info != null)
                    result.Add(info);
            }
            return result;
        }

        /// <summary>
        /// Only parseSourceTarget runs, so the rest of the file is not parsed. A ParsingException
        /// yields null instead of an exception.
        /// </summary>
        public static MappingFileInformation Scan(FileInfo file) {
            if (file == null) throw new ArgumentNullException("file");
            using (FileStream fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read)) {
                using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                    MappingFileInformation info;
                    using (StreamReader textReader = new StreamReader(bufferedStream, Encoding.UTF8, true)) {
                        try {
                            LazyCharStream charStream = new LazyCharStream(textReader);
                            TBMLexer lexer = new TBMLexer(charStream);
                            LazyTokenStream tokenStream = new LazyTokenStream(lexer, 1);
                            TBMParser parser = new TBMParser(tokenStream);
                            TBMParser.parseSourceTarget_return result = parser.parseSourceTarget();
                            info = new MappingFileInformation(file, result.source, result.target);
                        }
                        catch (ParsingException) {
                            info = null;
                        }
                    }
                    bufferedStream.Close();
                    return info;
                }
            }
        }

        /// <summary>
        /// A deep copy: source, target, every domain and every topic are cloned, the mapping's own
        /// comments are copied, and the new trees reuse the original comparers. checksumVerified is
        /// carried over as well.
        /// </summary>
        public Mapping Clone() {
            Mapping clone = new Mapping();
            clone.source = this.source.Clone();
            clone.target = this.target.Clone();
            clone.CopyComments(this);
            clone.domains = new AVLTree<string, DomainMapping>(domains.Comparer);
            foreach (KeyValuePair<string, DomainMapping> pair in domains)
                clone.domains.Add(pair.Key, pair.Value.Clone());
            clone.topics = new AVLTree<string, TopicMapping>(topics.Comparer);
            foreach (KeyValuePair<string, TopicMapping> pair in topics)
                clone.topics.Add(pair.Key, pair.Value.Clone());
            clone.checksumVerified = this.checksumVerified;
            return clone;
        }

        #region System.ICloneable member

        object ICloneable.Clone() {
            return this.Clone();
        }

        #endregion

        #region System.IEquatable<T> members

        /// <summary>
        /// Compares source, target, and the domains and topics by key and value. Comments and
        /// checksumVerified are not part of the comparison, so a loaded mapping and its
        /// edited-comment copy can be equal.
        /// </summary>
        public bool Equals(Mapping other) {
            if (other == null) return false;
            if (!(this.source == null ? other.source == null : this.source.Equals(other.source))) return false;
            if (!(this.target == null ? other.target == null : this.target.Equals(other.target))) return false;
            if (this.domains.Count != other.domains.Count) return false;
            foreach (KeyValuePair<string, DomainMapping> pair in this.domains) {
                DomainMapping value;
                if (!other.domains.TryGetValue(pair.Key, out value)) return false;
                if (!pair.Value.Equals(value)) return false;
            }
            if (this.topics.Count != other.topics.Count) return false;
            foreach (KeyValuePair<string, TopicMapping> pair in this.topics) {
                TopicMapping value;
                if (!other.topics.TryGetValue(pair.Key, out value)) return false;
                if (!pair.Value.Equals(value)) return false;
            }
            return true;
        }

        #endregion

    }
}
