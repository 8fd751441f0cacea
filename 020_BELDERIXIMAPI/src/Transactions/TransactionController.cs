/*
 * Holds the current Transaction opened on a given TBConnection so callers can begin, commit, or
 * commit-and-reopen it; until BeginTransaction runs, the field is null and the commits do nothing.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.API.Transactions;

public sealed class TransactionController : IDisposable
{

    private bool disposedValue = false;

    private TBConnection connection;

    private Transaction transaction;

    public TransactionController(TBConnection connection)
    {
        this.connection = connection;
    }

    public Transaction BeginTransaction()
    {
        transaction = connection.BeginTransaction();
        return transaction;
    }

    public void CommitTransaction()
    {
        transaction?.Commit();
    }

    /// <summary>
    /// Commits and disposes the current transaction, then opens a fresh one on the same connection
    /// for the next batch of work.
    /// </summary>
    public void CommitAndBeginNewTransaction()
    {
        transaction?.Commit();
        transaction?.Dispose();
        GC.Collect();
        transaction = connection.BeginTransaction();
    }

    private void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Only the stored transaction is disposed here; the connection passed to the
                // constructor is not.
                transaction?.Dispose();
            }
            
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
