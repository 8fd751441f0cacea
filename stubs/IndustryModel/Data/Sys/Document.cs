// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.Document: a document of the system
// database. The stand-in's system database hands its documents out as Forms.Document; this one stands
// for such a document (two are equal when they name the same document).
namespace Autodesk.Map.IM.Data.Sys
{
    public class Document
    {
        private readonly Forms.Document document;

        public Document(Forms.Document document)
        {
            this.document = document;
        }

        public static implicit operator Document(Forms.Document document) => document == null ? null : new Document(document);

        public string Name => document.Name;

        public TBConnection TBConnection => document.Connection;

        public override bool Equals(object obj) => obj is Document other && string.Equals(other.Name, Name, System.StringComparison.OrdinalIgnoreCase);

        public override int GetHashCode() => (Name ?? string.Empty).ToUpperInvariant().GetHashCode();

        public override string ToString() => Name;
    }
}
