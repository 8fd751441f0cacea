// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.Document: a document registered in the
// system database.
using System;

namespace Autodesk.Map.IM.Data.Sys
{
    public class Document
    {
        internal Document(Guid id, string name)
        {
            ID = id;
            Name = name;
        }

        public Guid ID { get; }

        public string Name { get; }
    }
}
