// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.DocumentCollection: the open
// drawings, one of which is active.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();

        public Document MdiActiveDocument { get; set; }

        public int Count => documents.Count;

        /// <summary>Raised when a drawing is opened or made new, after it became the active one.</summary>
        public event DocumentCollectionEventHandler DocumentCreated;

        /// <summary>Opens a new drawing and makes it the active one.</summary>
        public Document Add(string name)
        {
            var document = new Document(name);
            documents.Add(document);
            MdiActiveDocument = document;
            DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(document));
            return document;
        }

        /// <summary>
        /// Opens a drawing file (as Database.ReadDwgFile reads the stand-in's drawing files) and makes
        /// it the active one; a missing file fails as in AutoCAD.
        /// </summary>
        public Document Open(string fileName, bool forReadOnly)
        {
            if (!System.IO.File.Exists(fileName))
            {
                throw new Runtime.Exception(Runtime.ErrorStatus.FilerError);
            }
            var document = Add(fileName);
            document.Database.ReadDwgFile(fileName, DatabaseServices.FileOpenMode.OpenForReadAndAllShare, true, string.Empty);
            return document;
        }

        /// <summary>Walks the drawings open when the walk began, so that a walk may close them.</summary>
        public IEnumerator GetEnumerator() => documents.ToList().GetEnumerator();

        /// <summary>Runs the callback with the data in the host's command context (here: at once) and gives its task.</summary>
        public System.Threading.Tasks.Task ExecuteInCommandContextAsync(System.Func<object, System.Threading.Tasks.Task> callback, object data) => callback(data);

        /// <summary>Takes a closed drawing out; another open one becomes the active one.</summary>
        internal void Remove(Document document)
        {
            documents.Remove(document);
            if (MdiActiveDocument == document)
            {
                MdiActiveDocument = documents.LastOrDefault();
            }
        }
    }
}
