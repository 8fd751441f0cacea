/*
 * Closes the import transaction by committing it, or rolling it back when the import was aborted,
 * and then disposes it. Its `Condition` repeats the start step's checks and adds the
 * `TransactionStarted` flag set by `StepTransactionStart`, so it only runs when a transaction
 * could have been opened.
 */
using BELDERIX.IM.Data.Tools.Import.Data;
using BELDERIX.IM.Data.Tools.Import.Properties;
using System;
using System.Threading.Tasks;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
    internal class StepTransactionEnd : IImportStep
    {
        public string Name => Resources.StepTransactionEndName;

        public bool Mandatory { get; } = true;

        public bool Condition(ImportData importData)
        {
            if (!importData.TransactionStarted)
            {
                importData.Logger.WriteDebug(Resources.TransactionNone);
                return false;
            }

            // These three checks mirror `StepTransactionStart.Condition`. Changing one without the
            // other would leave a transaction open or try to end one that never began.
            if ((importData.TargetConnectionType == Core.Database.ConnectionType.File) && (!importData.Settings.UseTransactionsForFileBased))
            {
                importData.Logger.WriteDebug(Resources.TransactionFileBaseDisabled);
                return false;
            }

            if ((importData.TargetConnectionType == Core.Database.ConnectionType.Database) && (!importData.Settings.UseTransactionsForDbBased))
            {
                importData.Logger.WriteDebug(Resources.TransactionDbBaseDisabled);
                return false;
            }

            if (importData.TargetConnectionType == Core.Database.ConnectionType.OPUSPostGIS)
            {
                return false;
            }

            return true;
        }

        public async Task<ResultStatus> RunAsync(ImportData importData)
        {
            // A started flag with no transaction object is reported as success rather than error.
            if (importData.Transaction == null)
            {
                importData.Logger.WriteDebug(Resources.TransactionNone);

                return ResultStatus.Success;
            }

            await Task.Run(() => EndTransaction(importData)).ConfigureAwait(false);

            return ResultStatus.Success;
        }

        /// <summary>
        /// Exceptions from `Commit` or `Rollback` propagate through the awaited task to the caller.
        /// The `finally` block still disposes the transaction and clears the reference, so no later
        /// step reuses it.
        /// </summary>
        private void EndTransaction(ImportData importData)
        {
            try
            {
                if (importData.Aborted)
                {
                    importData.Logger.WriteInfo(Resources.TransactionRollback);
                    importData.Transaction.Rollback();
                }
                else
                {
                    importData.Logger.WriteInfo(Resources.TransactionCommit);
                    importData.Transaction.Commit();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                importData.Transaction?.Dispose();
                importData.Transaction = null;
            }
        }
    }
}
