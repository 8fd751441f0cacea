// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Extensions file extensions.
using System.IO;

namespace Autodesk.Map.IM.Tools.Extensions
{
    public static class FileInfoExtensions
    {
        /// <summary>Whether the file can be written: it is opened for writing (and created, then removed, when it did not exist).</summary>
        public static bool IsWriteable(this FileInfo file)
        {
            var existed = File.Exists(file.FullName);
            try
            {
                using (new FileStream(file.FullName, FileMode.OpenOrCreate, FileAccess.Write))
                {
                }
                if (!existed)
                {
                    File.Delete(file.FullName);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
