// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.BlockTableRecordEnumerator: walks the
// ids of a block's entities as they were when the walk began.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockTableRecordEnumerator : IEnumerator
    {
        private readonly IList<ObjectId> ids;
        private int index = -1;

        internal BlockTableRecordEnumerator(IList<ObjectId> ids)
        {
            this.ids = ids;
        }

        public ObjectId Current => ids[index];

        object IEnumerator.Current => Current;

        public bool MoveNext() => ++index < ids.Count;

        public void Reset() => index = -1;
    }
}
