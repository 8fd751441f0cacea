// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.SymbolTableEnumerator: walks the ids of
// a symbol table's records as they were when the walk began.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class SymbolTableEnumerator : IEnumerator
    {
        private readonly IList<ObjectId> ids;
        private int index = -1;

        internal SymbolTableEnumerator(IList<ObjectId> ids)
        {
            this.ids = ids;
        }

        public ObjectId Current => ids[index];

        object IEnumerator.Current => Current;

        public bool MoveNext() => ++index < ids.Count;

        public void Reset() => index = -1;
    }
}
