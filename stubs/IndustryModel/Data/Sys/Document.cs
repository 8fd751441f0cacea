// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.Document: a document of the system
// database (SysConnection.Documents), by its name and connection. The stand-in's documents are the
// Forms documents, which derive from it.
namespace Autodesk.Map.IM.Data.Sys
{
    public class Document
    {
        public string Name => ((Forms.Document)this).Name;

        public TBConnection TBConnection => ((Forms.Document)this).TBConnection;
    }
}
