// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.TransactionManager: the open (nested)
// transactions of a drawing database; its own calls go to the innermost one.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TransactionManager
    {
        private readonly List<Transaction> open = new List<Transaction>();

        internal TransactionManager(Database database)
        {
            Database = database;
        }

        internal Database Database { get; }

        public Transaction TopTransaction => open.LastOrDefault();

        public Transaction StartTransaction()
        {
            var transaction = new Transaction(this, TopTransaction);
            open.Add(transaction);
            return transaction;
        }

        public DBObject GetObject(ObjectId id, OpenMode mode) => Top().GetObject(id, mode);

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => Top().GetObject(id, mode, openErased);

        public void AddNewlyCreatedDBObject(DBObject dbObject, bool add) => Top().AddNewlyCreatedDBObject(dbObject, add);

        internal void Ended(Transaction transaction) => open.Remove(transaction);

        private Transaction Top() => TopTransaction ?? throw new Exception(ErrorStatus.NoActiveTransactions);
    }
}
