// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.Transaction: a transaction of the
// connection's SQLite database.
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Provider
{
    public class Transaction : IDisposable
    {
        private readonly SqliteTransaction transaction;

        internal Transaction(SqliteTransaction transaction)
        {
            this.transaction = transaction;
        }

        public void Commit() => transaction.Commit();

        public void Rollback() => transaction.Rollback();

        public void Dispose() => transaction.Dispose();
    }
}
