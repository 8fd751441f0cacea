// Stand-in for the Industry Model's label definitions of a document (TBConnection.LabelDefs): those of
// its label classes (FeatureClass.LabelDefinitions), kept in memory.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class LabelDefCollection : IEnumerable<LabelDef>
    {
        private readonly TBConnection connection;

        internal LabelDefCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>The label definition with that id, or null.</summary>
        public LabelDef this[long id] => this.FirstOrDefault(d => d.ID == id);

        public bool Contains(long id) => this[id] != null;

        /// <summary>Stores the changed definition (kept in memory: the object is the stored one).</summary>
        public void Update(LabelDef labelDef)
        {
        }

        public IEnumerator<LabelDef> GetEnumerator() => connection.FeatureClasses.SelectMany(c => c.LabelDefinitions).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
