/*
 * Disposable transaction contract with commit, rollback and optional intermediate commits for
 * file-based stores.
 */
using System;

namespace BELDERIX.IM.Data.Transfer.Core.Database
{
    public interface ITransaction : IDisposable
    {
        void Commit();

        void ConditionalCommitOnlyFilebased();

        void CommitOnlyFilebased();

        void Rollback();
    }
}
