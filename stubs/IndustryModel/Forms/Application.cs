// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Application: the running host with its
// open documents.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms
{
    public class Application
    {
        public List<Document> Documents { get; } = new List<Document>();

        public Document ActiveDocument { get; set; }

        /// <summary>The connection to the system database.</summary>
        public Data.Sys.SysConnection Connection { get; set; }

        /// <summary>Opens a document on a SQLite file (a new empty one when null) and activates it.</summary>
        public Document OpenDocument(string sqliteFile)
        {
            var document = new Document(this, new Data.TBConnection(sqliteFile));
            Documents.Add(document);
            ActiveDocument = document;
            return document;
        }
    }
}
