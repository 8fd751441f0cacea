/*
 * Gives callers one transaction interface whatever the target. TransactionHelper picks the
 * file-based version when the connection's database type is exactly "SQLite", and TransactionDB
 * otherwise. TransactionDB wraps a single provider transaction and makes the intermediate commit
 * calls do nothing, so a database run commits once at the end.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using System;


namespace BELDERIX.IM.Data.Tools.Core.Database
{
    public interface ITransaction : IDisposable
    {
        void Commit();
        /// <summary>
        /// Called once per processed item; only the file-based version may commit here.
        /// </summary>
        void ConditionalCommitOnlyFilebased();
        void CommitOnlyFilebased();
        void Rollback();
    }

    class TransactionDB : ITransaction
    {
        Autodesk.Map.IM.Data.Provider.Transaction transaction;
        private TransactionDB() { }

        public static ITransaction BeginTransaction(Connection connection)
        {
            return new TransactionDB()
            {
                transaction = connection.BeginTransaction(),
            };
        }

        public void Commit()
        {
            this.transaction.Commit();
        }

        /// <summary>
        /// Doing nothing keeps a database run in its single transaction until Commit or Rollback.
        /// </summary>
        public void CommitOnlyFilebased()
        {
            //NOP
        }
        public void ConditionalCommitOnlyFilebased()
        {
            //NOP
        }

        public void Rollback()
        {
            this.transaction.Rollback();
        }


        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                transaction?.Dispose();

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }

    public static class TransactionHelper
    {
        public static ITransaction BeginTransaction(TBConnection connection)
        {
            // Equals is case-sensitive, so only the exact text "SQLite" selects the file-based
            // transaction.
            if (connection.Identifier.DatabaseType.Equals("SQLite"))
            {
                return TransactionFileBased.BeginTransaction(connection);
            }
            else
            {
                return TransactionDB.BeginTransaction(connection);
            }
        }
    }
}
