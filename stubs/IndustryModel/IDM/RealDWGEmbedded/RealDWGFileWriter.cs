// Stand-in for the Industry Model's Autodesk.IDM.RealDWGEmbedded.RealDWGFileWriter: writes databases
// into a drawing file (a zip archive, see RealDWGFileReader). It needs the file for itself: an open
// reader of the same drawing keeps it from opening.
using System;
using System.IO;
using System.IO.Compression;

namespace Autodesk.IDM.RealDWGEmbedded
{
    public sealed class RealDWGFileWriter : IDisposable
    {
        private readonly FileStream stream;
        private readonly ZipArchive archive;

        public RealDWGFileWriter(string fileName)
        {
            stream = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            archive = new ZipArchive(stream, ZipArchiveMode.Update, true);
        }

        /// <summary>Stores the SQLite file as the drawing's database of that id, replacing the one there.</summary>
        public void CompressAndWriteSqLiteDatabase(string id, string fileName)
        {
            using (var source = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                archive.GetEntry(RealDWGFileReader.EmbeddedEntry + id)?.Delete();
                using (var target = archive.CreateEntry(RealDWGFileReader.EmbeddedEntry + id, CompressionLevel.Optimal).Open())
                {
                    source.CopyTo(target);
                }
            }
        }

        public void Dispose()
        {
            archive.Dispose();
            stream.Dispose();
        }
    }
}
