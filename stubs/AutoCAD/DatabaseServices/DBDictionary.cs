// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.DBDictionary: named objects of a
// drawing (names compared without regard to case).
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBDictionary : DBObject
    {
        private Dictionary<string, ObjectId> entries = new Dictionary<string, ObjectId>();

        public bool Contains(string name) => entries.TryGetValue(name.ToUpperInvariant(), out var id) && !database.Lookup(id.Handle).IsErased;

        public ObjectId GetAt(string name) => Contains(name) ? entries[name.ToUpperInvariant()] : throw new Exception(ErrorStatus.KeyNotFound);

        /// <summary>Puts the object into the drawing under the name, in place of an earlier one.</summary>
        public ObjectId SetAt(string name, DBObject value)
        {
            UpgradeOpen();
            var id = database.Register(value);
            value.ownerId = Id;
            entries[name.ToUpperInvariant()] = id;
            return id;
        }
    }
}
