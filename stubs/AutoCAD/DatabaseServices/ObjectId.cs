// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.ObjectId: the identity of an object in
// a drawing database (the database and the object's handle there).
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct ObjectId : IEquatable<ObjectId>
    {
        private readonly Database database;
        private readonly long handle;

        internal ObjectId(Database database, long handle)
        {
            this.database = database;
            this.handle = handle;
        }

        public static ObjectId Null => default;

        public bool IsNull => database == null;

        /// <summary>True for an id of an object that is in its database and not erased.</summary>
        public bool IsValid => !IsNull && database.Lookup(handle) is DBObject dbObject && !dbObject.IsErased;

        /// <summary>True for an id of an object that was erased from its database.</summary>
        public bool IsErased => !IsNull && database.Lookup(handle) is DBObject dbObject && dbObject.IsErased;

        public Database Database => database;

        internal long Handle => handle;

        /// <summary>Opens the object in the database's current transaction.</summary>
        public DBObject GetObject(OpenMode mode, bool forceOpen, bool openErased)
        {
            var transaction = database?.TransactionManager.TopTransaction ?? throw new Runtime.Exception(ErrorStatus.NoActiveTransactions);
            return transaction.GetObject(this, mode, openErased);
        }

        public static bool operator ==(ObjectId a, ObjectId b) => a.database == b.database && a.handle == b.handle;

        public static bool operator !=(ObjectId a, ObjectId b) => !(a == b);

        public bool Equals(ObjectId other) => this == other;

        public override bool Equals(object obj) => obj is ObjectId other && this == other;

        public override int GetHashCode() => handle.GetHashCode();

        public override string ToString() => $"({handle})";
    }
}
