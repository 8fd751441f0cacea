// Stand-in for the Industry Model's Autodesk.IDM.RealDWGEmbedded.RealDWGFileReader: reads the
// databases embedded in a drawing file. A stand-in drawing file is a zip archive: the entry
// "embedded/<id>" holds the SQLite database <id> stored in the drawing, the entry "referenced/<id>"
// the URI of a database the drawing only refers to. The reader keeps the file open until disposed.
using System;
using System.IO;
using System.IO.Compression;
using Autodesk.IDM.Embedded.Schema;

namespace Autodesk.IDM.RealDWGEmbedded
{
    public sealed class RealDWGFileReader : IDisposable
    {
        internal const string EmbeddedEntry = "embedded/";
        internal const string ReferencedEntry = "referenced/";

        private readonly FileStream stream;
        private readonly ZipArchive archive;

        public RealDWGFileReader(string fileName, FileAccess fileAccess)
        {
            stream = new FileStream(fileName, FileMode.Open, fileAccess, FileShare.Read);
            archive = new ZipArchive(stream, ZipArchiveMode.Read, true);
        }

        public EmbeddedDrawingFiles ReadEmbeddedSchema()
        {
            var schema = new EmbeddedDrawingFiles();
            foreach (var entry in archive.Entries)
            {
                if (entry.FullName.StartsWith(EmbeddedEntry, StringComparison.Ordinal))
                {
                    schema.Databases.Add(new EmbeddedDatabase(entry.FullName.Substring(EmbeddedEntry.Length), null));
                }
                else if (entry.FullName.StartsWith(ReferencedEntry, StringComparison.Ordinal))
                {
                    using (var text = new StreamReader(entry.Open()))
                    {
                        schema.Databases.Add(new EmbeddedDatabase(entry.FullName.Substring(ReferencedEntry.Length), new Uri(text.ReadToEnd().Trim())));
                    }
                }
            }
            return schema;
        }

        /// <summary>Writes the embedded database to the file, replacing it.</summary>
        public void ReadAndDecompressSqLiteDatabase(string id, string fileName)
        {
            var entry = archive.GetEntry(EmbeddedEntry + id) ?? throw new ArgumentException($"The drawing holds no database {id}.", nameof(id));
            using (var source = entry.Open())
            using (var target = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                source.CopyTo(target);
            }
        }

        public void Dispose()
        {
            archive.Dispose();
            stream.Dispose();
        }
    }
}
