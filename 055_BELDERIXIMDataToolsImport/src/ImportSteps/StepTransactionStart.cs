/*
 * Opens a transaction on the target connection and marks it as started in `ImportData`, where
 * later steps pick it up. `StepRelationsUpdate` uses it for file-based commits, and
 * `StepTransactionEnd` commits or rolls it back.
 */
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Import.Data;
using BELDERIX.IM.Data.Tools.Import.Properties;
using System;
using System.Threading.Tasks;
using Transaction = BELDERIX.IM.Data.Tools.Core.Database.ITransaction;
using TransactionHelper = BELDERIX.IM.Data.Tools.Core.Database.TransactionHelper;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
    internal class StepTransactionStart : IImportStep
    {
        public string Name => Resources.StepTransactionStartName;

        public bool Mandatory { get; }

        /// <summary>
        /// File targets need `UseTransactionsForFileBased` and database targets need
        /// `UseTransactionsForDbBased`. `OPUSPostGIS` targets never get a transaction, and any
        /// other connection type always does.
        /// </summary>
        public bool Condition(ImportData importData)
        {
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
            importData.Logger.WriteInfo(Resources.TransactionStart);

            await Task.Run(() => StartTransaction(importData)).ConfigureAwait(false);

            return ResultStatus.Success;
        }

        private void StartTransaction(ImportData importData)
        {
            // The flag is set only after `BeginTransaction` returns, so if that call throws,
            // `TransactionStarted` stays false and `StepTransactionEnd` skips its work.
            importData.Transaction = TransactionHelper.BeginTransaction(importData.TargetConnection);
            importData.TransactionStarted = true;
        }
    }
}
