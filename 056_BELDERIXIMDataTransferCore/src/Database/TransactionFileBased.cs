/*
 * Runs a long write on a file-based connection as a chain of transactions. After a batch of
 * conditional calls it commits and starts a fresh transaction, and the batch size depends on the
 * machine's physical memory, which is read through WMI.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using System;
using System.Management;

namespace BELDERIX.IM.Data.Transfer.Core.Database
{
    internal class TransactionFileBased : ITransaction
    {
        private TBConnection connection;
        private Transaction transaction;
        private int conditionCounter;
        private int conditionThreshold;
        private bool disposedValue;

        private TransactionFileBased()
        {
            var memoryInBytes = GetRamInBytes();
            if (memoryInBytes > 2.3e10)
            {
                conditionThreshold = 10000;
            }
            else
            {
                // Example: 16e9 bytes gives (16e9 - 3e9) * 5e-7 = 6500, and at 2.3e10 bytes the
                // formula reaches 10000, the same as the cap above. Below 3e9 bytes the threshold
                // turns negative, so every conditional call commits.
                conditionThreshold = (int)((memoryInBytes - 3e9) * 5e-7);
            }
        }

        public static ITransaction BeginTransaction(TBConnection connection)
        {
            return new TransactionFileBased { transaction = connection.BeginTransaction(), connection = connection };
        }

        public void Commit()
        {
            transaction.Commit();
        }

        public void CommitOnlyFilebased()
        {
            transaction.Commit();
            transaction.Dispose();
            GC.Collect();
            // A new transaction is opened on the stored connection and the counter is reset, so
            // callers keep using the same wrapper.
            transaction = connection.BeginTransaction();
            conditionCounter = 0;
        }

        public void ConditionalCommitOnlyFilebased()
        {
            // The counter only grows when no commit happens, so with a threshold of 6500 the
            // commit comes on the 6501st call.
            if (conditionCounter >= conditionThreshold)
            {
                CommitOnlyFilebased();
            }
            else
            {
                conditionCounter++;
            }
        }

        private long GetRamInBytes()
        {
            ConnectionOptions oConn = new ConnectionOptions();
            oConn.Impersonation = ImpersonationLevel.Impersonate;
            ManagementScope oMs = new ManagementScope("\\\\.\\root\\CIMV2", oConn);
            oMs.Connect();

            ObjectQuery oQuery = new ObjectQuery("SELECT * FROM Win32_ComputerSystem");
            ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oMs, oQuery);

            foreach (ManagementObject result in oSearcher.Get())
            {

                try
                {
                    return long.Parse(result["TotalPhysicalMemory"].ToString());
                }
                catch
                {

                }
            }


            // Used when no result gives a value that can be parsed; this yields a threshold of
            // 6500.
            return 16000000000;
        }

        public void Rollback()
        {
            transaction.Rollback();
        }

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
    }
}
