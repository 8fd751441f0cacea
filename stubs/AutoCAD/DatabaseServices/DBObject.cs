// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.DBObject: an object of a drawing
// database. A transaction that opens it for write keeps a copy of its state, so that aborting the
// transaction puts the state back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class DBObject : IDisposable
    {
        internal Database database;
        internal long handle;
        internal ObjectId ownerId;

        public ObjectId Id => database == null ? ObjectId.Null : new ObjectId(database, handle);

        public Database Database => database;

        public bool IsErased { get; internal set; }

        /// <summary>The box around the object, or null for objects without geometry.</summary>
        public virtual Extents3d? Bounds => null;

        public void Erase() => Erase(true);

        /// <summary>Erases the object, or with false brings an erased one back.</summary>
        public void Erase(bool erasing)
        {
            UpgradeOpen();
            IsErased = erasing;
        }

        /// <summary>Makes an object opened for read writable in the current transaction.</summary>
        public void UpgradeOpen()
        {
            database?.TransactionManager.TopTransaction?.KeepState(this);
        }

        /// <summary>
        /// Puts newObject in this object's place: the id and the owner's entry now lead to
        /// newObject, and this object leaves the database.
        /// </summary>
        public void HandOverTo(DBObject newObject, bool transferId, bool keepDxfData)
        {
            if (database == null || newObject.database != null)
            {
                throw new Runtime.Exception(ErrorStatus.InvalidInput);
            }
            database.Replace(handle, newObject);
            newObject.ownerId = ownerId;
            database = null;
        }

        public void Dispose()
        {
        }

        /// <summary>Called once the object has been put into a database.</summary>
        internal virtual void Joined()
        {
        }

        internal object[] SaveState() => StateFields(GetType()).Select(f => Copy(f.GetValue(this))).ToArray();

        internal void RestoreState(object[] state)
        {
            var fields = StateFields(GetType());
            for (var i = 0; i < fields.Count; i++)
            {
                fields[i].SetValue(this, Copy(state[i]));
            }
        }

        private static List<FieldInfo> StateFields(Type type)
        {
            var fields = new List<FieldInfo>();
            for (; type != typeof(object); type = type.BaseType)
            {
                fields.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            }
            return fields;
        }

        /// <summary>Lists and dictionaries are copied, so that later changes leave the kept state alone.</summary>
        private static object Copy(object value) =>
            value is ICollection && value.GetType().IsGenericType ? Activator.CreateInstance(value.GetType(), value) : value;
    }
}
