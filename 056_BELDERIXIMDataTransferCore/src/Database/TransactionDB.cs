/*
 * Wraps a provider transaction for server databases. The file-based commit methods do nothing
 * here, so all work stays in one transaction until Commit or Rollback.
 */
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.Data.Transfer.Core.Database
{
    internal class TransactionDB : ITransaction
    {
        private Transaction transaction;
        private bool disposedValue;

        private TransactionDB()
        {
        }

        public static ITransaction BeginTransaction(Autodesk.Map.IM.Data.Provider.Connection connection)
        {
            return new TransactionDB { transaction = connection.BeginTransaction() };
        }

        public void Commit()
        {
            transaction.Commit();
        }

        public void CommitOnlyFilebased()
        {

        }

        /// <summary>
        /// Called after each transferred feature; here it does nothing, so no intermediate commits
        /// happen.
        /// </summary>
        public void ConditionalCommitOnlyFilebased()
        {

        }

        public void Rollback()
        {
            transaction.Rollback();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {

                // Disposes the wrapped transaction without committing it.
                transaction?.Dispose();

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
