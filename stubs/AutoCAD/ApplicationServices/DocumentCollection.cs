// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.DocumentCollection: the open
// drawings, one of which is active.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();

        public Document MdiActiveDocument { get; set; }

        public int Count => documents.Count;

        /// <summary>Opens a new drawing and makes it the active one.</summary>
        public Document Add(string name)
        {
            var document = new Document(name);
            documents.Add(document);
            MdiActiveDocument = document;
            return document;
        }

        public IEnumerator GetEnumerator() => documents.GetEnumerator();
    }
}
