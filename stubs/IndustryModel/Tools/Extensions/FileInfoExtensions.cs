// Stand-in for the Industry Model's file extensions (Autodesk.Map.IM.Tools.Extensions).
using System.IO;

namespace Autodesk.Map.IM.Tools.Extensions
{
    public static class FileInfoExtensions
    {
        /// <summary>True when the file can be written: its folder exists and the file, if there, is not read-only.</summary>
        public static bool IsWriteable(this FileInfo file) =>
            file.Directory != null && file.Directory.Exists && (!file.Exists || !file.IsReadOnly);
    }
}
