// Stand-in for the Industry Model's Autodesk.IDM.Embedded.Schema.EmbeddedDrawingFiles: the table of
// contents of a drawing's embedded data.
using System.Collections.Generic;

namespace Autodesk.IDM.Embedded.Schema
{
    public class EmbeddedDrawingFiles
    {
        public List<EmbeddedDatabase> Databases { get; } = new List<EmbeddedDatabase>();
    }
}
