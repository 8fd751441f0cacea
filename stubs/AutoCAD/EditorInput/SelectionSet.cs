// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.SelectionSet: the selected objects.
using System.Collections;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public class SelectionSet : IEnumerable
    {
        private readonly ObjectId[] ids;

        internal SelectionSet(ObjectId[] ids)
        {
            this.ids = ids;
        }

        public ObjectId[] GetObjectIds() => (ObjectId[])ids.Clone();

        public int Count => ids.Length;

        public IEnumerator GetEnumerator() => ids.Select(id => new SelectedObject(id)).GetEnumerator();
    }
}
