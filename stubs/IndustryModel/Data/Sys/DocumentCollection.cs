// Stand-in for the Industry Model's documents of a system connection (SysConnection.Documents),
// found by name.
using System.Collections.ObjectModel;
using Autodesk.Map.IM.Forms;

namespace Autodesk.Map.IM.Data.Sys
{
    public class DocumentCollection : KeyedCollection<string, Document>
    {
        protected override string GetKeyForItem(Document item) => item.Name;
    }
}
