/*
 * Undoes the trigger suspension made by `StepTriggersSuspend`, disposing each stored
 * `TriggerSuspendResult` and then refreshing triggers and metadata on the target connection.
 */
using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Import.Data;
using BELDERIX.IM.Data.Tools.Import.Properties;
using System;
using System.Threading.Tasks;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
    internal class StepTriggersResume : IImportStep
    {
        public string Name => Resources.StepTriggersResumeName;

        public bool Mandatory { get; } = true;

        /// <summary>
        /// Both the runtime flag and the setting must be true. The flag alone is not enough if
        /// `DisableTriggers` was turned off after suspension.
        /// </summary>
        public bool Condition(ImportData importData)
        {
            if (!importData.TriggersSuspended)
            {
                importData.Logger.WriteDebug(Resources.TriggersNone);
                return false;
            }

            if (!importData.Settings.DisableTriggers)
            {
                importData.Logger.WriteDebug(Resources.TriggersSuspendDisabled);
                return false;
            }

            return true;
        }

        public async Task<ResultStatus> RunAsync(ImportData importData)
        {
            if (importData.TriggerSuspendResults == null)
            {
                importData.Logger.WriteDebug(Resources.TransactionNone);

                return ResultStatus.Success;
            }

            await Task.Run(() => ResumeTriggers(importData)).ConfigureAwait(false);

            return ResultStatus.Success;
        }

        private void ResumeTriggers(ImportData importData)
        {
            importData.Logger.WriteInfo(string.Format(Resources.TriggersResume, importData.TriggerSuspendResults.Count));
            // Null entries in the list are skipped. The list and flag are cleared afterwards, so a
            // repeated call finds nothing to resume.
            foreach (TriggerSuspendResult semaphore in importData.TriggerSuspendResults)
            {
                semaphore?.Dispose();
            }

            importData.TriggerSuspendResults = null;
            importData.TriggersSuspended = false;

            // Triggers are refreshed only after every suspend result is disposed, and the
            // metatables are reloaded last, with `true` passed to `LoadMetaTables`.
            importData.TargetConnection.RuleBases.UpdateTriggers();

            importData.Logger.WriteInfo(Resources.MetatablesLoad);
            importData.TargetConnection.LoadMetaTables(true);
        }
    }
}
