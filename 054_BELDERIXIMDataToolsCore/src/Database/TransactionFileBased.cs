/*
 * Transaction for SQLite connections that commits in batches sized from the machine's physical
 * memory. Each ConditionalCommitOnlyFilebased call counts one step. When the count reaches the
 * threshold, the transaction is committed, disposed, memory is collected and a new transaction is
 * started on the stored connection.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using System;
using System.Management;

namespace BELDERIX.IM.Data.Tools.Core.Database
{
    class TransactionFileBased : ITransaction
    {
        TBConnection connection;
        Autodesk.Map.IM.Data.Provider.Transaction transaction;

        int conditionCounter;
        int conditionThreshold;
        private TransactionFileBased()
        {
            // The threshold grows by 0.5 per million bytes above 3 GB: 16 GB gives (16e9 − 3e9) ×
            // 0.0000005 = 6500, 8 GB gives 2500, and from 23 GB on it is capped at 10000. Below 3
            // GB it is zero or negative, so every call commits.
            long ramInByte = GetRamInBytes();
            if (ramInByte > 23 * Math.Pow(10, 9))
            {
                conditionThreshold = 10000;
            }
            else
            {

                conditionThreshold = (int)((ramInByte - 3 * Math.Pow(10, 9)) * 0.0000005);
            }
        }

        public static ITransaction BeginTransaction(TBConnection connection)
        {
            return new TransactionFileBased()
            {
                transaction = connection.BeginTransaction(),
                connection = connection,
            };
        }

        public void Commit()
        {
            this.transaction.Commit();
        }

        /// <summary>
        /// Work committed here stays committed; a later Rollback undoes only the steps since the
        /// last batch.
        /// </summary>
        public void CommitOnlyFilebased()
        {
            this.transaction.Commit();
            this.transaction.Dispose();
            GC.Collect();
            this.transaction = this.connection.BeginTransaction();
            conditionCounter = 0;
        }

        public void ConditionalCommitOnlyFilebased()
        {
            // With a threshold of 6500 the counter reaches 6500 after 6500 calls, so the 6501st
            // call commits and resets it.
            if (conditionCounter >= conditionThreshold)
            {
                CommitOnlyFilebased();
                return;
            }
            conditionCounter++;
        }

        private long GetRamInBytes()
        {
            ConnectionOptions options = new ConnectionOptions();
            options.Impersonation = ImpersonationLevel.Impersonate;
            ManagementScope scope = new ManagementScope(@"\\.\root\CIMV2", options);
            scope.Connect();
            ObjectQuery opquery = new ObjectQuery("SELECT * FROM Win32_ComputerSystem");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, opquery);
            foreach (ManagementObject obj in searcher.Get())
            {
                try
                {
                    return long.Parse(obj["TotalPhysicalMemory"].ToString());
                }
                catch { }
            };
            // Fallback when no value parses, giving a threshold of 6500.
            return 16000000000;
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
}
