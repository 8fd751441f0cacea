// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.Documents: the documents of the system
// database.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Sys
{
    public class Documents : IEnumerable<Document>
    {
        private readonly List<Document> documents;

        internal Documents(SysConnection connection)
        {
            documents = connection.Read("TB_DOCUMENT", "SELECT ID, NAME FROM TB_DOCUMENT").Select(row => new Document(new Guid(Convert.ToString(row[0])), Convert.ToString(row[1]))).ToList();
        }

        /// <summary>The document with that id, or null.</summary>
        public Document this[Guid id] => documents.FirstOrDefault(d => d.ID == id);

        public IEnumerator<Document> GetEnumerator() => documents.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
