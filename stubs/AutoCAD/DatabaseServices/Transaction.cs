// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Transaction: a unit of change of a
// drawing database. Objects opened for write keep their earlier state until the end: Commit keeps
// the changes (handing them to the enclosing transaction, if any), Abort or Dispose without Commit
// restores the objects and erases the ones added in it.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Transaction : IDisposable
    {
        private readonly Transaction outer;
        private readonly List<KeyValuePair<DBObject, object[]>> kept = new List<KeyValuePair<DBObject, object[]>>();
        private readonly List<DBObject> added = new List<DBObject>();
        private bool ended;

        internal Transaction(TransactionManager transactionManager, Transaction outer)
        {
            TransactionManager = transactionManager;
            this.outer = outer;
        }

        public TransactionManager TransactionManager { get; }

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            var dbObject = (id.IsNull ? null : id.Database.Lookup(id.Handle)) ?? throw new Runtime.Exception(ErrorStatus.NullObjectId);
            if (dbObject.IsErased && !openErased)
            {
                throw new Runtime.Exception(ErrorStatus.WasErased);
            }
            // There is no locked-layer check here, whereas AutoCAD throws OnLockedLayer when an
            // entity on a locked layer is opened for write.
            if (mode == OpenMode.ForWrite)
            {
                KeepState(dbObject);
            }
            return dbObject;
        }

        public void AddNewlyCreatedDBObject(DBObject dbObject, bool add)
        {
            // A false add is ignored here, whereas AutoCAD takes the object back out of the
            // transaction.
            if (add && !added.Contains(dbObject))
            {
                added.Add(dbObject);
            }
        }

        public void Commit() => End(true);

        public void Abort() => End(false);

        public void Dispose()
        {
            if (!ended)
            {
                End(false);
            }
        }

        internal void KeepState(DBObject dbObject)
        {
            if (!ended && !added.Contains(dbObject) && !kept.Any(k => k.Key == dbObject))
            {
                kept.Add(new KeyValuePair<DBObject, object[]>(dbObject, dbObject.SaveState()));
            }
        }

        private void End(bool commit)
        {
            if (ended)
            {
                return;
            }
            ended = true;
            TransactionManager.Ended(this);
            if (commit && outer != null)
            {
                kept.Where(k => !outer.kept.Any(o => o.Key == k.Key)).ToList().ForEach(outer.kept.Add);
                added.ForEach(a => outer.AddNewlyCreatedDBObject(a, true));
            }
            else if (commit)
            {
                TransactionManager.Database.Modified |= kept.Count > 0 || added.Count > 0;
            }
            else
            {
                for (var i = kept.Count - 1; i >= 0; i--)
                {
                    kept[i].Key.RestoreState(kept[i].Value);
                }
                added.ForEach(a => a.IsErased = true);
            }
        }
    }
}
