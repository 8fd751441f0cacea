// Stand-in for the Industry Model's Autodesk.IDM.Embedded.EmbeddedConstants: names used for the
// databases embedded in drawings.
using System.IO;

namespace Autodesk.IDM.Embedded
{
    public static class EmbeddedConstants
    {
        /// <summary>The temporary SQLite file that an embedded database of that name is extracted to.</summary>
        public static string GetTempSqliteFileName(string name) => Path.Combine(Path.GetTempPath(), name + ".sqlite");
    }
}
