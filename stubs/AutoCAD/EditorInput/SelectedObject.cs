// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.SelectedObject: one picked object of a
// selection set.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public class SelectedObject
    {
        internal SelectedObject(ObjectId objectId)
        {
            ObjectId = objectId;
        }

        public ObjectId ObjectId { get; }

        /// <summary>The picked sub-entities; none, as the stand-in's entities are picked whole.</summary>
        public ObjectId[] GetSubentities() => new ObjectId[0];
    }
}
