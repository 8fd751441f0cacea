// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.SymbolTable: a table of named records
// (names compared without regard to case); erased records are left out of lookups and enumeration.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class SymbolTable : DBObject, IEnumerable
    {
        private List<ObjectId> records = new List<ObjectId>();

        public ObjectId this[string name] => Find(name) ?? throw new Runtime.Exception(ErrorStatus.KeyNotFound);

        public bool Has(string name) => Find(name) != null;

        public ObjectId Add(SymbolTableRecord record)
        {
            if (Has(record.Name))
            {
                throw new Runtime.Exception(ErrorStatus.DuplicateRecordName);
            }
            // This upgrades a read-opened table itself, whereas AutoCAD's Add throws when the
            // table is not open for write.
            UpgradeOpen();
            var id = database.Register(record);
            record.ownerId = Id;
            records.Add(id);
            return id;
        }

        public SymbolTableEnumerator GetEnumerator() => new SymbolTableEnumerator(Live().ToList());

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private IEnumerable<ObjectId> Live() => records.Where(id => !database.Lookup(id.Handle).IsErased);

        private ObjectId? Find(string name) =>
            Live().Where(id => string.Equals(((SymbolTableRecord)database.Lookup(id.Handle)).Name, name, StringComparison.OrdinalIgnoreCase))
                .Cast<ObjectId?>().FirstOrDefault();
    }
}
