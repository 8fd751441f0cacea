// Stand-in for an entry of the Industry Model's Autodesk.IDM.Embedded.Schema.EmbeddedDrawingFiles:
// one database of a drawing; a database stored inside the drawing has no Uri, one the drawing only
// refers to has the Uri where it lives.
using System;

namespace Autodesk.IDM.Embedded.Schema
{
    public class EmbeddedDatabase
    {
        public EmbeddedDatabase(string id, Uri uri)
        {
            Id = id;
            Uri = uri;
        }

        public string Id { get; }

        public Uri Uri { get; }
    }
}
